/*
 * Runs the level-complete screen. On enable it shows the total and earned coins, resets and fills
 * the stars, saves level progress and locks the gameplay pause button. Its buttons are world-space
 * colliders hit-tested in Update. Replay, Menu and Next each restore time scale and run
 * DestroyParticleEffect. Each also unlocks the pause button, destroys the spawned character and
 * item, and zeroes LevelManager's counters. Then it reloads the level, opens level selection, or
 * advances.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
public class WinPageController : MonoBehaviour {


    public GameObject[] allStar;
    public Sprite blankStar;
    public Sprite fullStar;
    RaycastHit2D hit;
    Vector3 v3;
    public TextMesh earnedCoin;
    public TextMesh totalCoin;

    private void OnEnable()
    {
        totalCoin.text = GameDatabase.instance.GetCoinValue().ToString();
        earnedCoin.text = GameManager.instance.storePerLevelCoin.ToString();
        // Stars are reset to blank first because this page is re-enabled after every win; a
        // levelCounter outside 0 to 9 matches no branch in LevelWiseStar and leaves all three
        // blank.
        for (int i = 0; i < allStar.Length; i++)
        {
            allStar[i].GetComponent<SpriteRenderer>().sprite = blankStar;
        }

        LevelWiseStar();
        // This runs while levelCounter still holds the level just won; the Next button increments
        // it only afterwards.
        GameManager.instance.SavedLevelCounterData();
        GameManager.instance.gameplayPagePauseButton.GetComponent<Button>().interactable = false;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A zero-length ray cast from the tapped world point returns the collider that
            // contains that point; GetMouseButtonDown(0) also fires for a first touch under
            // Unity's default touch-to-mouse setting.
            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null && hit.collider.gameObject.name == "Replay_Button")
            {
                Time.timeScale = 1;
                DestroyParticleEffect();
                UIController.instance.ButtonTapAudioPlay();
                GameManager.instance.creditCardMachine.SetActive(false);
                GameManager.instance.DisableAllPage();
                GameManager.instance.gameplayPagePauseButton.GetComponent<Button>().interactable = true;
                if(GameManager.instance.storeCharacterGameobj != null)
                {
                    // DestroyImmediate removes the object within this frame, so ApplySelectedLevel
                    // below runs without the old character or item still present.
                    DestroyImmediate(GameManager.instance.storeCharacterGameobj, true);
                }

                if(GameManager.instance.storeItemGameObj != null)
                {
                    DestroyImmediate(GameManager.instance.storeItemGameObj, true);
                }

                LevelManager.instance.noOfItemCome = 0;
                LevelManager.instance.noOfCharactersCome = 0;
                Calculator.instance.DisableAllButton(false);
                Calculator.instance.hand.SetActive(false);
                GameManager.instance.gamePlayPage.SetActive(false);
                GameManager.instance.ApplySelectedLevel(GameManager.instance.levelCounter);
            }
            if (hit.collider != null && hit.collider.gameObject.name == "Menu_Button")
            {
                Time.timeScale = 1;
                DestroyParticleEffect();
                UIController.instance.ButtonTapAudioPlay();
                GameManager.instance.creditCardMachine.SetActive(false);
                GameManager.instance.DisableAllPage();
                GameManager.instance.gamePlayPage.SetActive(false);
                GameManager.instance.gameplayPagePauseButton.GetComponent<Button>().interactable = true;
                UIController.instance.DisableAllScreens();
                // Menu reloads no level; it hides gameplay and opens LevelSelectionPage through
                // the UIController screen index.
                UIController.instance.dscreens["LevelSelectionPage"].SetActive(true);

                if (GameManager.instance.storeCharacterGameobj != null)
                {
                    DestroyImmediate(GameManager.instance.storeCharacterGameobj, true);
                }

                if (GameManager.instance.storeItemGameObj != null)
                {
                    DestroyImmediate(GameManager.instance.storeItemGameObj, true);
                }

                LevelManager.instance.noOfItemCome = 0;
                LevelManager.instance.noOfCharactersCome = 0;

            }
            if (hit.collider != null && hit.collider.gameObject.name == "Next_Button")
            {
              
                Time.timeScale = 1;
                DestroyParticleEffect();
                UIController.instance.ButtonTapAudioPlay();
                Admob.Instance.ShowInterstitialAd();
                GameManager.instance.DisableAllPage();
                GameManager.instance.gameplayPagePauseButton.GetComponent<Button>().interactable = true;
                LevelManager.instance.noOfItemCome = 0;
                LevelManager.instance.noOfCharactersCome = 0;
             

                if (GameManager.instance.storeCharacterGameobj != null)
                {
                    DestroyImmediate(GameManager.instance.storeCharacterGameobj, true);
                }
                if (GameManager.instance.storeItemGameObj != null)
                {
                    DestroyImmediate(GameManager.instance.storeItemGameObj, true);
                }

                // Trace: at 8 the counter becomes 9 and level 9 loads; at 9 it becomes 10,
                // ApplySelectedLevel(10) runs, and then the check below also holds, showing
                // allPage[3]. At 10 or more, nothing is incremented.
                if (GameManager.instance.levelCounter <=9)
                {
                    GameManager.instance.gamePlayPage.SetActive(false);
                    GameManager.instance.levelCounter++;
                    GameManager.instance.ApplySelectedLevel(GameManager.instance.levelCounter);
                }
                if (GameManager.instance.levelCounter == 10)
                {
                    GameManager.instance.allPage[3].SetActive(true);
                    GameManager.instance.gamePlayPage.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Every level uses the same 5, 10 and 15 multipliers; only the character-count constant
    /// changes with levelCounter.
    /// </summary>
    public void LevelWiseStar()
    {
        if(GameManager.instance.levelCounter == 0)
        {
            WinRaceStarAnimation(5, 10, 15, GameConstant.NO_OF_CHARACTER_LEVEL1);
        }  
        else if (GameManager.instance.levelCounter == 1)
        {
            WinRaceStarAnimation(5, 10, 15, GameConstant.NO_OF_CHARACTER_LEVEL2);
        }
        else if (GameManager.instance.levelCounter == 2)
        {
            WinRaceStarAnimation(5, 10, 15, GameConstant.NO_OF_CHARACTER_LEVEL3);
        }
        else if (GameManager.instance.levelCounter == 3)
        {
            WinRaceStarAnimation(5, 10, 15, GameConstant.NO_OF_CHARACTER_LEVEL4);
        }
        else if (GameManager.instance.levelCounter == 4)
        {
            WinRaceStarAnimation(5, 10, 15, GameConstant.NO_OF_CHARACTER_LEVEL5);
        }
        else if (GameManager.instance.levelCounter == 5)
        {
            WinRaceStarAnimation(5, 10, 15, GameConstant.NO_OF_CHARACTER_LEVEL6);
        }
        else if (GameManager.instance.levelCounter == 6)
        {
            WinRaceStarAnimation(5, 10, 15, GameConstant.NO_OF_CHARACTER_LEVEL7);
        }
        else if (GameManager.instance.levelCounter == 7)
        {
            WinRaceStarAnimation(5, 10, 15, GameConstant.NO_OF_CHARACTER_LEVEL8);
        }
        else if (GameManager.instance.levelCounter == 8)
        {
            WinRaceStarAnimation(5, 10, 15, GameConstant.NO_OF_CHARACTER_LEVEL9);
        }
        else if (GameManager.instance.levelCounter == 9)
        {
            WinRaceStarAnimation(5, 10, 15, GameConstant.NO_OF_CHARACTER_LEVEL10);
        }
    }

    /// <summary>
    /// Each star lights on its own once the level's coins reach limit times levelCharacter. For
    /// example, with levelCharacter 4 the thresholds are 20, 40 and 60, so 45 coins fills stars 0
    /// and 1. allStar needs at least three entries.
    /// </summary>
    public void WinRaceStarAnimation(int firstLimit , int secondLimit , int thirdLimit , int levelCharacter)
    {
        if (GameManager.instance.storePerLevelCoin >= firstLimit * levelCharacter)
        {
            allStar[0].GetComponent<SpriteRenderer>().sprite = fullStar;
        }
        if (GameManager.instance.storePerLevelCoin >= secondLimit * levelCharacter)
        {
            allStar[1].GetComponent<SpriteRenderer>().sprite = fullStar;
        }
        if (GameManager.instance.storePerLevelCoin >= thirdLimit * levelCharacter)
        {
            allStar[2].GetComponent<SpriteRenderer>().sprite = fullStar;
        }
    }
    /// <summary>
    /// Shared by all three buttons. Destroy is deferred to the end of the frame, unlike
    /// DestroyImmediate. The top native banner is hidden and the banner ad shown on every button,
    /// Replay included.
    /// </summary>
    void DestroyParticleEffect()
    {
       if(GameManager.instance.storeParticleEffect != null)
        {
            Destroy(GameManager.instance.storeParticleEffect);
        }

       Admob.Instance.hideNativeBanner(AdPosition.Top);
       Admob.Instance.ShowBannerAd();
    }
}
