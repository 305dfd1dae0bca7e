/*
 * Lets the player drag this card sprite with the pointer and snaps it back to a resting spot on
 * release. Touching the object named CreditCardMachine hides the customer's card and shows the
 * GameManager's card instead. The resting spot is read from the current customer's card each time
 * this component is enabled.
 */
using UnityEngine;

public class MoveCreditCard : MonoBehaviour
{
	Vector3 touchPosition;
	RaycastHit2D hit;
	Vector3 v3;
	Vector3 offset;
	float dist;
	Transform toDrag;
	Vector3 defaultPos;
	public bool dragging;
	

	private void OnEnable()
	{   

		GameManager.instance.creditCard.SetActive(false);
		dragging = false;
		if (GameManager.instance.storeCharacterGameobj != null) // if instantiate character is not null
		{
			// Read only when a customer exists; otherwise defaultPos keeps its previous value,
			// which is zero before it is first set.
			defaultPos = GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().creditCard.transform.localPosition;
		}
	}

	
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{

			// A zero-direction ray picks the collider under the pointer; matching by name means
			// any object sharing this object's name also starts the drag.
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

			if (hit.collider != null && hit.collider.gameObject.name == transform.name)
			{
				GetComponent<SpriteRenderer>().sortingOrder = 10;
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
			// The drag range clamps x to -13.2..13 and y to -14.5..16, while z keeps its current
			// depth.
			toDrag.transform.position = new Vector3(Mathf.Clamp(v3.x + offset.x, -13.2f, 13f), Mathf.Clamp(v3.y + offset.y, -14.5f, 16f), toDrag.position.z);
		

		}

		if (Input.GetMouseButtonUp(0) && hit.collider != null && hit.collider.name == transform.name && dragging)
		{
			// Resets in local space, so defaultPos is taken as relative to this object's parent.
			transform.localPosition = defaultPos;
		}
	}
	
	
	/* creditcard swipe at credit card machine then enable credit card in the character's hand */
	private void OnTriggerEnter2D(Collider2D coll)
	{  
		if (coll.gameObject.name == "CreditCardMachine")
		{
			GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().creditCard.SetActive(false);
            GameManager.instance.creditCard.SetActive(true);
			GameManager.instance.creditCard.transform.parent.GetComponent<Collider2D>().enabled = false;
			Debug.Log("Collision Obj:............." + coll.gameObject.name);
		}
	}
}
