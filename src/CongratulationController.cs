/*
 * Checks each mouse press against the congratulation screen's objects. A press on the object named
 * "PlayAgainButton" hides that page, returns to the main menu screen and calls ShowHideBanner on
 * the Admob instance.
 */
using UnityEngine;

public class CongratulationController : MonoBehaviour
{
    RaycastHit2D hit;
    Vector3 v3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {


            // A zero direction turns the ray into a hit test at the world point under the pointer.
            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if (hit.collider != null)
            {
                if (hit.collider.gameObject.name == "PlayAgainButton")
                {
                    
                    GameManager.instance.allPage[3].SetActive(false);
                    UIController.instance.DisableAllScreens();
                    UIController.instance.dscreens["MainMenuPage"].SetActive(true);
                    Admob.Instance.ShowHideBanner();
                    

                }
            }
        }
    }
}
