/*
 * Copies the Inspector's sorting layer name and order onto this object's MeshRenderer in Awake,
 * before any Start runs.
 */
using UnityEngine;

public class SortingLayerExposer : MonoBehaviour {

	public string SortingLayerName = "Default";
	public int SortingOrder;


	void Awake () {
		gameObject.GetComponent<MeshRenderer>().sortingLayerName = SortingLayerName;
		gameObject.GetComponent<MeshRenderer>().sortingOrder = SortingOrder;
	
	}
	

}
