/*
 * Removes its particle effect object ten seconds after Start, unless killAfterLifetime is cleared
 * before Start runs.
 */
using UnityEngine;
using System.Collections;

public class ParticleEffect : MonoBehaviour {

	private ParticleSystem ps;
	public string sortingLayer;
	public int sortingOrder;
   
	public bool killAfterLifetime = true;

	// Use this for initialization
	void Start () 
	{
		ps = GetComponent<ParticleSystem>();
		if (killAfterLifetime)
			StartCoroutine("Kill");
	}

	IEnumerator Kill()
	{
		// This is scaled time, so the wait stalls while Time.timeScale is 0.
		yield return new WaitForSeconds(10f);
		Destroy(gameObject);
	}
}
