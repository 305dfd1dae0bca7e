/*
 * Handles the level-failed screen. Enabling it locks the pause button, destroys the current item
 * and shows an interstitial ad when the ad singleton exists. Each mouse press is tested with a 2D
 * raycast: a hit on "Replay_Button" clears the round and restarts the same level through
 * ApplySelectedLevel, while "Menu_Button" clears it and opens "LevelSelectionPage". Both restore
 * timeScale to 1 and re-enable the pause button.
 */
using UnityEngine.SceneManagement;
using UnityEngine;


using UnityEngine.UI;
using DG.Tweening;
public class LevelFailedPageController : MonoBehaviour
{

    RaycastHit2D hit;
    Vector3 v3;
    private void OnEnable()
    {
        GameManager.instance.gameplayPagePauseButton.GetComponent<Button>().interactable = false;
        if (GameManager.instance.storeItemGameObj != null)
        {
            Destroy(GameManager.instance.storeItemGameObj);
        }
        if (Admob.Instance != null)
        {
            Admob.Instance.ShowInterstitialAd();
        }
    }
    void Start()
    {
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A zero direction makes the ray test only the point under the cursor, converted to
            // world space by the main camera. Collider object names must match the strings below
            // exactly.
            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                if (hit.collider.gameObject.name == "Replay_Button")
                {
                    // Restoring timeScale to 1 first matters because anything that depends on
                    // scaled time stays frozen while it is 0.
                    Time.timeScale = 1;
                    GameManager.instance.gameplayPagePauseButton.GetComponent<Button>().interactable = true;
                    UIController.instance.ButtonTapAudioPlay();
                    GameManager.instance.allPage[1].SetActive(false);
                    if (GameManager.instance.storeCharacterGameobj != null)
                    {
                        // DestroyImmediate removes the objects at once rather than at the end of
                        // the frame, so later null checks on these references already compare
                        // equal to null.
                        DestroyImmediate(GameManager.instance.storeCharacterGameobj, true);
                    }
                    if (GameManager.instance.storeItemGameObj != null)
                    {
                        DestroyImmediate(GameManager.instance.storeItemGameObj, true);
                    }
                    // The counters return to 0 before the level is re-applied, so the restarted
                    // round counts customers and items from the start.
                    LevelManager.instance.noOfItemCome = 0;
                    LevelManager.instance.noOfCharactersCome = 0;
                    Calculator.instance.DisableAllButton(false);
                    Calculator.instance.hand.SetActive(false);
                    GameManager.instance.creditCardMachine.SetActive(false);
                    GameManager.instance.gamePlayPage.SetActive(false);
                    GameManager.instance.ApplySelectedLevel(GameManager.instance.levelCounter);

                }
                if (hit.collider.gameObject.name == "Menu_Button")
                {
                    Time.timeScale = 1;
                    GameManager.instance.gameplayPagePauseButton.GetComponent<Button>().interactable = true;
                    UIController.instance.ButtonTapAudioPlay();
                    GameManager.instance.allPage[1].SetActive(false);
                    GameManager.instance.gamePlayPage.SetActive(false);
                    UIController.instance.DisableAllScreens();
                    UIController.instance.dscreens["LevelSelectionPage"].SetActive(true);
                    if (GameManager.instance.storeCharacterGameobj != null)
                    {
                        DestroyImmediate(GameManager.instance.storeCharacterGameobj, true);
                    }
                    if (GameManager.instance.storeItemGameObj != null)
                    {
                        DestroyImmediate(GameManager.instance.storeItemGameObj, true);
                    }
                    GameManager.instance.creditCardMachine.SetActive(false);
                    LevelManager.instance.noOfItemCome = 0;
                    LevelManager.instance.noOfCharactersCome = 0;
                  
                }
            }
        }
    }
}
