using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tap on the contactless card swaps the customer's card for their payment object, which completes the
/// payment.
/// </summary>
public class NfcClick : MonoBehaviour
{
	RaycastHit2D hit;
	Vector3 v3;
	
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (hit.collider != null && hit.collider.gameObject.name == transform.name)
			{
				
				// Needs a current customer; with none, this throws on the tap.
				GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().nfcCard.SetActive(false);
				GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().nfcRupees.SetActive(true);
				GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().nfcRupees.GetComponent<NfcRupeesTransactionCompleted>().CompletedNfcTransaction();

			}
		}
	}
}
