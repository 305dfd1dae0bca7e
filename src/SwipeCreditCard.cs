using UnityEngine;
using System.Collections;

/// <summary>
/// Tapping the card slides it into the machine, then shows the machine and hides the card.
/// </summary>
public class SwipeCreditCard : MonoBehaviour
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
        // credit card position edited for mobile screen responsive 
		transform.localPosition = new Vector3(0.66f, 1.21f, 0f);
		dragging = false;
    }

    // Update is called once per frame
    void Update()
    {   

		if (Input.GetMouseButtonDown(0))
		{

			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

			if (hit.collider != null && hit.collider.gameObject.name == transform.name)
			{
				// Taps during the slide each start another coroutine.
				StartCoroutine(CreditCardLerping(transform.gameObject,new Vector3(1.22f,-0.08f,0f),0.2f));

			}


		}
	}

    // Credit card position will lerp to the credit card machine
    public IEnumerator CreditCardLerping(GameObject obj,Vector3 endPosition,float time)
    {   
		float elapsedTime = 0;
		Vector3 startPos = obj.transform.localPosition;
		yield return new WaitForSeconds(0.1f);
		Debug.Log("Endposition:" + endPosition);//credit card position in the machine
		// Ends only when the position equals the target exactly; Lerp clamps t at 1, so once
		// elapsed time passes 0.2 s it returns the exact end value.
		while (obj.transform.localPosition != endPosition)
		{
			obj.transform.localPosition = Vector3.Lerp(startPos, endPosition, elapsedTime / time);
			elapsedTime += Time.deltaTime;
			yield return 0;
		}
		
        /* Credit card position is achieved in the machine then credit card machine will enable */
        // and credit card this gameobj(in the creditcard parent) will disbale
		GameManager.instance.creditCardMachine.SetActive(true);
		transform.gameObject.SetActive(false);
    }
}
