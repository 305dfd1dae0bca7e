using UnityEngine;
using System.Collections;

/// <summary>
/// Drag for cash notes; dropping them in the drawer ends a cash payment.
/// </summary>
public class MoveRupees : MonoBehaviour
{   

	Vector3 touchPosition;
	RaycastHit2D hit;
	Vector3 v3;
	Vector3 offset;
	float dist;
	Transform toDrag;
	Vector3 defaultPos;
	public bool dragging;
	public bool controlTrigger;
	public ControlCharacterPatience controlCharacter;
	public Sprite[] rupeesSprite;
	public GameManager gameManager;
	
	private void OnEnable()
	{
		dragging = false;
		defaultPos = transform.localPosition;
		// Sprite 0 is the idle look and sprite 1 the held look, so the array needs two entries.
		GetComponent<SpriteRenderer>().sprite = rupeesSprite[0];
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{

			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

			if (hit.collider != null && hit.collider.gameObject.name == transform.name)
			{
				GetComponent<SpriteRenderer>().sortingOrder = 10;
				GetComponent<SpriteRenderer>().sprite = rupeesSprite[1];
				toDrag = hit.transform;
				dist = toDrag.transform.position.z - Camera.main.transform.position.z;
				v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint(v3);
				offset = toDrag.position - v3;

				dragging = true;
			}


		}

		if (Input.GetMouseButton(0) && hit.collider != null && hit.collider.name == transform.name && dragging)
		{

			offset = hit.transform.position - v3;
			v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
			v3 = Camera.main.ScreenToWorldPoint(v3);
			toDrag.transform.position = new Vector3(Mathf.Clamp(v3.x + offset.x, -13.2f, 13f), Mathf.Clamp(v3.y + offset.y, -14.5f, 16f), toDrag.position.z);
		}
		if (Input.GetMouseButtonUp(0) && hit.collider != null && hit.collider.name == transform.name && dragging)
		{
			transform.localPosition = defaultPos;
			GetComponent<SpriteRenderer>().sprite = rupeesSprite[0];
		}
	}
	
	private void OnTriggerEnter2D(Collider2D coll)
	{   /* rupees process drag in the drawer then rupees disable the pos, bag comes from the rightside to bucket then character comes from the rightside*/
		if (coll.gameObject.name == "CoinDrawer")
		{   

			Debug.Log("Collision Obj:............." + coll.gameObject.name);
			
			// The renderer is hidden and the collider turned off, so the notes can't be dropped in again.
			controlCharacter.rupees.GetComponent<SpriteRenderer>().enabled = false;// rupees disable
			controlCharacter.rupees.GetComponent<Collider2D>().enabled = false;

			GameManager.instance.pos.GetComponent<SpriteRenderer>().sprite = ControlCharacterPatience.instance.posSprite[0];// pos change the red light

			// Started by name, so renaming the coroutine breaks this silently.
			StartCoroutine("BagComeBucketAndCharacterLerping");// come the bag from the right to bucket lerping 

		}
	}

	/* at first bag will come the from right side then character will lerping at the end bag will lerping*/
	public IEnumerator BagComeBucketAndCharacterLerping()
	{
		// The bag first drops to the bucket at 2.6, -2.2 over 0.2 s, with the wait below giving it
		// time to arrive.
		StartCoroutine(GameManager.instance.BagLerpingPosition(GameManager.instance.bag, new Vector3(2.6f, -2.2f, 0f), 0.2f));// bag come to bucket

		yield return new WaitForSeconds(0.5f);

		StartCoroutine(GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().CharacterLerpingPositionAfterPayment(
				GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().character,
			   new Vector3(18f, GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().character.transform.localPosition.y, 0f),
			   GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().characterComeDelayTime));// character come with taking bag

		// At 0.8 of the customer's delay the bag reaches x 18 slightly before the customer and
		// seems to be carried off.
		StartCoroutine(GameManager.instance.BagLerpingPosition
		   (GameManager.instance.bag, new Vector3(18f, -2.5f, 0f),
		   GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().characterComeDelayTime * 0.8f));
		

	}
	
	
	

}
