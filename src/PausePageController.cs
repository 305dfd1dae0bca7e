using UnityEngine;


/// <summary>
/// Pause menu buttons, hit-tested by object name; each restores timeScale to 1 because pausing
/// froze it.
/// </summary>
public class PausePageController : MonoBehaviour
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

			/* if we click resume button then pause page will disapper*/
			if (hit.collider != null && hit.collider.gameObject.name == "Resume_Button")
			{

				Time.timeScale = 1;
				UIController.instance.ButtonTapAudioPlay();
				// allPage[0] is taken to be the pause page.
				GameManager.instance.allPage[0].SetActive(false);

			}
			
			/* if we click replay button then pause page will disapper and current level will comes again */
			if (hit.collider != null && hit.collider.gameObject.name == "Replay_Button")
			{

				Time.timeScale = 1;
				UIController.instance.ButtonTapAudioPlay();
				GameManager.instance.allPage[0].SetActive(false);// puase page disapper

				/*  if instanatiate character and item is not null then destroy */
				if (GameManager.instance.storeCharacterGameobj != null)
				{
					Destroy(GameManager.instance.storeCharacterGameobj);
				}

				if (GameManager.instance.storeItemGameObj != null)
				{
					Destroy(GameManager.instance.storeItemGameObj);
				}

				LevelManager.instance.noOfItemCome = 0; // after replay current load item count start from 0
				LevelManager.instance.noOfCharactersCome = 0;// after replay current load character count  start from 0
				// The counters are reset before ApplySelectedLevel so the replayed level starts
				// with full quotas.
				Calculator.instance.DisableAllButton(false);// dsiable all button like 0 to 9 , ., x, clear button
				
				Calculator.instance.hand.SetActive(false);// disable character or calculaotr hand
				GameManager.instance.creditCardMachine.SetActive(false);//disable credit card machine
				GameManager.instance.gamePlayPage.SetActive(false); // disable game play page
				// Rebuilds the same level from levelCounter.
				GameManager.instance.ApplySelectedLevel(GameManager.instance.levelCounter);

			}
			
			/* if we click main menu button then puase page disapper , dsiable game play page then level selection page will enable */
			if (hit.collider != null && hit.collider.gameObject.name == "MainMenuButton")
			{   
				Time.timeScale = 1;
				UIController.instance.ButtonTapAudioPlay();
				GameManager.instance.creditCardMachine.SetActive(false);
				GameManager.instance.allPage[0].SetActive(false);
				GameManager.instance.gamePlayPage.SetActive(false);
				UIController.instance.DisableAllScreens();
				UIController.instance.dscreens["LevelSelectionPage"].SetActive(true);

				/*  if instanatiate character and item is not null then destroy */
				if (GameManager.instance.storeCharacterGameobj != null)
				{
					// DestroyImmediate removes the objects at once, before the level selection
					// page appears, rather than at frame end.
					DestroyImmediate(GameManager.instance.storeCharacterGameobj, true);
				}

				if (GameManager.instance.storeItemGameObj != null)
				{
					DestroyImmediate(GameManager.instance.storeItemGameObj, true);
				}

				// Without this reset the next level would inherit the old counts.
				LevelManager.instance.noOfItemCome = 0;// after replay current load item count start from 0
				LevelManager.instance.noOfCharactersCome = 0;// after replay current load character count  start from 0
				
			}
		}
	}
}
