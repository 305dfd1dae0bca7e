using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Drag for the current basket item: over the barcode it is rung up once, and in the bag it is
/// destroyed.
/// </summary>
public class MoveItem : MonoBehaviour

{   
	Vector3 touchPosition;
	RaycastHit2D hit;
	Vector3 v3;
	Vector3 offset;
	float dist;
	Transform toDrag;
	public Vector3 defaultPos;
	public bool dragging;
	public bool controlBillAmount;


	private void OnEnable()
	{
		controlBillAmount = false;  // if true once amount will calculate this button should not process
		dragging = false;
		// A new item means it has not reached the bag yet.
		GameManager.instance.controlBagTrigger = false;

		// Returns to x -1.93 at the height where the item was enabled.
		defaultPos = new Vector3(-1.93f, transform.localPosition.y, 0f);
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{

			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

			if (hit.collider != null && hit.collider.gameObject.name == transform.name)
			{ GetComponent<SpriteRenderer>().sortingOrder = 10;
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
			// Same bounds as the other draggables: x -13.2..13, y -14.5..16.
			toDrag.transform.position = new Vector3(Mathf.Clamp(v3.x + offset.x, -13.2f, 13f), Mathf.Clamp(v3.y + offset.y, -14.5f, 16f), toDrag.position.z);
		}

		if (Input.GetMouseButtonUp(0) && hit.collider != null && hit.collider.name == transform.name && dragging)
		{
			transform.localPosition = defaultPos;
		}
	}

	private void OnTriggerEnter2D(Collider2D coll)
	{   /* if the item reaches the bag it is destroyed, the clear button is disabled and the calculator and barcode hands are hidden */
		// Destroys the stored current item, which is assumed to be this object.
		if (coll.gameObject.name == "Bag")
		{
			// The calculator may not exist yet, so it is checked before use; GameManager and
			// SoundManager are not.
			if (Calculator.instance != null)
			{
				Calculator.instance.clearButton.GetComponent<Button>().interactable = false;
			}
			
			GameManager.instance.controlBagTrigger = true;// bag trigger true
			// Marks this customer's item as done so the next one can be spawned.
			GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().controlInstantiateItem = true;//control the item
            GameManager.instance.calculatorhand.SetActive(false); // Disable Hand
            GameManager.instance.barcodeScannerHand.SetActive(false);
            SoundManager.instance.ItemDestroySound();// After reaching item in bag item sound will generate
			Destroy(GameManager.instance.storeItemGameObj);//destroy item
			
		}
		
		/* barcode scanner process */
		if (coll.gameObject.name == "Barcode")
		{
			Debug.Log("Collision Gameobj name : " + coll.gameObject.name);
			// Trigger enter can fire again on each pass over the scanner; this flag limits it to
			// one charge per item until re-enabled.
			if (!controlBillAmount)
			{
                StartCoroutine(RedLightEnable());
				controlBillAmount = true; // for not calling function again & again if item proceess in barcode machine then control will be true
				BarcodeScanner.instance.PosAmountCalculate(); // calculate amount after adding item in bag
                GameManager.instance.barcodeScannerHand.GetComponent<Animation>().Stop("HandLerpingbarCode");
                GameManager.instance.barcodeScannerHand.GetComponent<Animation>().Play("HandBarCodeBagLerping");
				// Moves the bag to 5.2, 1.8 over 0.2 s to receive the scanned item.
				StartCoroutine(GameManager.instance.BagLerpingPosition(GameManager.instance.bag, new Vector3(5.2f, 1.8f, 0f), 0.2f));

			}
		}
	}

    /// <summary>
    /// Flashes the scanner's red light for 0.2 s.
    /// </summary>
    public IEnumerator RedLightEnable()
    {   

        GameManager.instance.barcodeRedLight.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        GameManager.instance.barcodeRedLight.SetActive(false);

    }
	

}
