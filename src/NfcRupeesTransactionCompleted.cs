/*
 * After a contactless payment, sends the bag to the counter spot, then walks the current customer
 * off to x = 18 while the bag follows to the same x.
 */
using UnityEngine;
using System.Collections;

public class NfcRupeesTransactionCompleted : MonoBehaviour
{

	/* process in credit card machine only recorrects the transaction */
	public void CompletedNfcTransaction()
	{
		// Started by name, so StopCoroutine with the same string can halt it.
		StartCoroutine("CompletedBagLerpingAndCharaceterGone");
	}

	/* transaction completed then bag will lerping to bucket then character will gone*/
	private IEnumerator CompletedBagLerpingAndCharaceterGone()
	{
		StartCoroutine(GameManager.instance.BagLerpingPosition(GameManager.instance.bag, new Vector3(2.6f, -2.2f, 0f), 0.2f));
		// Gives the 0.2 s bag move time to finish before the customer leaves.
		yield return new WaitForSeconds(0.4f);

		StartCoroutine(GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().CharacterLerpingPositionAfterPayment(
			GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().character,
		 new Vector3(18f, GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().character.transform.localPosition.y, 0f),
		 GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().characterComeDelayTime));

		// Uses 80% of the customer's time, so 1 s becomes 0.8 s and the bag arrives first.
		StartCoroutine(GameManager.instance.BagLerpingPosition
		   (GameManager.instance.bag, new Vector3(18f, -2.5f, 0f),
			GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().characterComeDelayTime * 0.8f));
	}
}
