/*
 * Runs the level flow from a singleton that survives scene loads, reading and writing coins and
 * bags through GameDatabase and level progress through PlayerPrefs. ApplySelectedLevel records the
 * chosen level index and fills the target page, and TargetPagePlayButtonClick then spawns that
 * level's customers through LevelManager. BagButtonClick trades coins for bags,
 * SavedLevelCounterData stores unlocked progress and the best coins per level, and UnlockLevel
 * applies the saved progress to the level buttons. Update watches two flags set by other code and
 * starts the bag and customer movement coroutines when they turn true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;


public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Zero-based index of the level being played; the target page shows this value plus one.
    /// </summary>
    public int levelCounter;
    /// <summary>
    /// Count read from the "Level" key; UnlockLevel treats button indices up to this value as open.
    /// </summary>
    public int storeLevelCounter;
    public int coin;                     //Gamemanager coin and storecoinAmount are different.
    /// <summary>
    /// Cached coin total shown in the UI; GameDatabase's timer reward adds to this field directly.
    /// </summary>
    public int storeCoinAmount;

    #region TextMesh
    public Text gamePlayCoinText;
    public GameObject storeItemGameObj;
    public GameObject storeCharacterGameobj;
    public Text target_Page_No_Of_Level;
    public Text target_Page_No_Of_Customer;
    public Text target_Page_Required_Bag;

    public Text target_Page_no_of_Bags;
    public Text gameplay_Page_no_of_Bags;
    public Text target_Page_No_CoinText;
    /// <summary>
    /// Seeded to 4 on first run and refreshed from GameDatabase whenever a bag is bought.
    /// </summary>
    public int number_Of_Bags;
    public GameObject bags;
    public bool controlItemDone;
    public GameObject pos;
    public GameObject barcodeRedLight;
    public TextMesh billAmountPos;
    public Text total_no_Of_Customer;
    public Text no_of_CustomerCome;

    public GameObject creditCard;
    public GameObject creditCardMachine;
    public GameObject[] allPage;
    public GameObject gamePlayPage;
    /// <summary>
    /// One-shot flag consumed by Update, which hides the card machine and starts the exit animation
    /// for the bag and the customer.
    /// </summary>
    public bool creditCardMachineSuccess;
    /// <summary>
    /// Coins earned in the current level. It is reset to 0 on level selection and saved by
    /// SavedLevelCounterData only when it beats the stored best.
    /// </summary>
    public int storePerLevelCoin;
    public GameObject[] levelButton;
    public GameObject[] lockImage;
    public Sprite[] lockUnlockImage;
    public GameObject bag;
    /// <summary>
    /// One-shot flag that Update clears in the same frame it sees it, starting the bag movement
    /// once.
    /// </summary>
    public bool controlBagTrigger;
    public GameObject calculator;
    public GameObject barcodeScanner;
    public GameObject calculatorhand;
    public GameObject barcodeScannerHand;
    public GameObject creditCardMachineGameplay;
    public bool givenbag;
    public GameObject particleEffect;
    public GameObject storeParticleEffect;
    public GameObject gameplayPagePauseButton;
    #endregion
    public static GameManager instance;

   
    /// <summary>
    /// A duplicate destroys its own GameObject and returns before DontDestroyOnLoad, so the first
    /// instance stays the shared one.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
    }

    void OnEnable()
    {

        // Each enable resets the per-round flags, hides both helper hands and closes every page
        // before the coin text is refreshed.
        givenbag = false;
        barcodeScannerHand.SetActive(false);
        calculatorhand.SetActive(false);
        storeLevelCounter = PlayerPrefs.GetInt("Level");

        creditCardMachineSuccess = false;

        DisableAllPage();
        controlItemDone = false;
        // Only a missing "Bag" key gives the starting 4 bags, so a player who spends down to 0 is
        // not refilled here.
        if (!PlayerPrefs.HasKey("Bag"))
        {
            number_Of_Bags = 4;
            GameDatabase.instance.SetBagAmount(number_Of_Bags);
        }
        GetCoinAmount();
    }
    void Start()
    {

    }
    void Update()
    {
        // Clearing the flag before starting the coroutine means one trigger gives one movement,
        // even though Update runs every frame.
        if (controlBagTrigger == true)
        {
            controlBagTrigger = false;
            StartCoroutine(BagLerpingPosition(bag, new Vector3(11.7f, 1.89f, 0f), 0.2f));

        }

        if (creditCardMachineSuccess == true)
        {
            creditCardMachineSuccess = false;
            creditCardMachine.SetActive(false);
            StartCoroutine("BagComeBucketAndCharacterLerping");
        }
    }
    /// <summary>
    /// Only indices 0 to 9 have a branch. Any other index updates levelCounter and plays the tap
    /// sound but opens no page.
    /// </summary>
    public void ApplySelectedLevel(int index)
    {
        UIController.instance.ButtonTapAudioPlay();
        // Must be set before SetTargetPageText, which reads it for the level label: index 2 shows
        // "3".
        levelCounter = index;
        if (index == 0)
        {
            // SetTargetPageText writes number_Of_Bags into the required-bag text. The count set
            // on the next line must come after it to win.
            SetTargetPageText(GameConstant.NO_OF_CHARACTER_LEVEL1);
            target_Page_Required_Bag.text = GameConstant.NO_OF_CHARACTER_LEVEL1.ToString();
            storePerLevelCoin = 0;
        }
        if (index == 1)
        {
            SetTargetPageText(GameConstant.NO_OF_CHARACTER_LEVEL2);
            target_Page_Required_Bag.text = GameConstant.NO_OF_CHARACTER_LEVEL2.ToString();
            storePerLevelCoin = 0;
        }
        if (index == 2)
        {
            SetTargetPageText(GameConstant.NO_OF_CHARACTER_LEVEL3);
            target_Page_Required_Bag.text = GameConstant.NO_OF_CHARACTER_LEVEL3.ToString();
            storePerLevelCoin = 0;

        }
        if (index == 3)
        {
            SetTargetPageText(GameConstant.NO_OF_CHARACTER_LEVEL4);
            target_Page_Required_Bag.text = GameConstant.NO_OF_CHARACTER_LEVEL4.ToString();
            storePerLevelCoin = 0;
        }
        if (index == 4)
        {
            SetTargetPageText(GameConstant.NO_OF_CHARACTER_LEVEL5);
            target_Page_Required_Bag.text = GameConstant.NO_OF_CHARACTER_LEVEL5.ToString();
            storePerLevelCoin = 0;
        }
        if (index == 5)
        {
            SetTargetPageText(GameConstant.NO_OF_CHARACTER_LEVEL6);
            target_Page_Required_Bag.text = GameConstant.NO_OF_CHARACTER_LEVEL6.ToString();
            storePerLevelCoin = 0;

        }
        if (index == 6)
        {
            SetTargetPageText(GameConstant.NO_OF_CHARACTER_LEVEL7);
            target_Page_Required_Bag.text = GameConstant.NO_OF_CHARACTER_LEVEL7.ToString();
            storePerLevelCoin = 0;
        }
        if (index == 7)
        {
            SetTargetPageText(GameConstant.NO_OF_CHARACTER_LEVEL8);
            target_Page_Required_Bag.text = GameConstant.NO_OF_CHARACTER_LEVEL8.ToString();
            storePerLevelCoin = 0;

        }
        if (index == 8)
        {
            SetTargetPageText(GameConstant.NO_OF_CHARACTER_LEVEL9);
            target_Page_Required_Bag.text = GameConstant.NO_OF_CHARACTER_LEVEL9.ToString();
            storePerLevelCoin = 0;

        }
        if (index == 9)
        {
            SetTargetPageText(GameConstant.NO_OF_CHARACTER_LEVEL10);
            target_Page_Required_Bag.text = GameConstant.NO_OF_CHARACTER_LEVEL10.ToString();
            storePerLevelCoin = 0;

        }
    }
    /// <summary>
    /// Loads the saved coin total into storeCoinAmount and the gameplay label, so later reward
    /// additions start from the persisted value.
    /// </summary>
    void GetCoinAmount()
    {
        storeCoinAmount = GameDatabase.instance.GetCoinValue();
        gamePlayCoinText.text = storeCoinAmount.ToString();
        print("StoreCoinAmount:............" + storeCoinAmount);

    }
    /// <summary>
    /// Closes every screen before opening "TargetPage" and then fills its labels. The customer
    /// count arrives as a float and is printed with float formatting. The ad calls show a native
    /// banner at the top and hide the regular banner.
    /// </summary>
    void SetTargetPageText(float noofCustomer)
    {
        UIController.instance.DisableAllScreens();
        UIController.instance.dscreens["TargetPage"].SetActive(true);
        Admob.Instance.showNativeBanner(GoogleMobileAds.Api.AdPosition.Top);
        Admob.Instance.HideBannerAd();
        #region ModifyThisSoOnLevelUpdation
        target_Page_No_Of_Level.text = (levelCounter+1).ToString();

        target_Page_No_Of_Customer.text = noofCustomer.ToString();   //----warning-- for including level manager and game manager don't put same name variable;
        target_Page_Required_Bag.text = number_Of_Bags.ToString();
        target_Page_No_CoinText.text = GameDatabase.instance.GetCoinValue().ToString();
        target_Page_no_of_Bags.text = GameDatabase.instance.GetBagValue().ToString();
        #endregion
    }
    /// <summary>
    /// Refreshes the coin and bag labels from storage, then spawns the customers for the current
    /// levelCounter and resets LevelManager's item count to 0. A levelCounter outside 0 to 9 only
    /// refreshes the labels.
    /// </summary>
    public void TargetPagePlayButtonClick()
    {
        target_Page_No_CoinText.text = GameDatabase.instance.GetCoinValue().ToString();

        gamePlayCoinText.text = GameDatabase.instance.GetCoinValue().ToString();
        gameplay_Page_no_of_Bags.text = GameDatabase.instance.GetBagValue().ToString();
        if (levelCounter == 0)
        {
           
            LevelManager.instance.InstantiateCharacter(GameConstant.NO_OF_CHARACTER_LEVEL1, LevelManager.instance.character);
            // The patience component is enabled only when a character object is stored here; a
            // null reference skips this step.
            if (storeCharacterGameobj != null)
            {
                storeCharacterGameobj.GetComponent<ControlCharacterPatience>().enabled = true;
            }
            total_no_Of_Customer.text = GameConstant.NO_OF_CHARACTER_LEVEL1.ToString();
            // Read after InstantiateCharacter, so it shows LevelManager's count as that call
            // leaves it.
            no_of_CustomerCome.text = LevelManager.instance.noOfCharactersCome.ToString();
            LevelManager.instance.noOfItemCome = 0;
        }
        else if (levelCounter == 1)
        {

            LevelManager.instance.InstantiateCharacter(GameConstant.NO_OF_CHARACTER_LEVEL2, LevelManager.instance.character);
            if (storeCharacterGameobj != null)
            {
                storeCharacterGameobj.GetComponent<ControlCharacterPatience>().enabled = true;
            }
            total_no_Of_Customer.text = GameConstant.NO_OF_CHARACTER_LEVEL2.ToString();
            no_of_CustomerCome.text = LevelManager.instance.noOfCharactersCome.ToString();
            LevelManager.instance.noOfItemCome = 0;
        }
        else if (levelCounter == 2)
        {

            LevelManager.instance.InstantiateCharacter(GameConstant.NO_OF_CHARACTER_LEVEL3, LevelManager.instance.character);
            if (storeCharacterGameobj != null)
            {
                storeCharacterGameobj.GetComponent<ControlCharacterPatience>().enabled = true;
            }
            total_no_Of_Customer.text = GameConstant.NO_OF_CHARACTER_LEVEL3.ToString();
            no_of_CustomerCome.text = LevelManager.instance.noOfCharactersCome.ToString();
            LevelManager.instance.noOfItemCome = 0;
        }
        else if (levelCounter == 3)
        {

            LevelManager.instance.InstantiateCharacter(GameConstant.NO_OF_CHARACTER_LEVEL4, LevelManager.instance.character);
            if (storeCharacterGameobj != null)
            {
                storeCharacterGameobj.GetComponent<ControlCharacterPatience>().enabled = true;
            }
            total_no_Of_Customer.text = GameConstant.NO_OF_CHARACTER_LEVEL4.ToString();
            no_of_CustomerCome.text = LevelManager.instance.noOfCharactersCome.ToString();
            LevelManager.instance.noOfItemCome = 0;
        }
        else if (levelCounter == 4)
        {

            LevelManager.instance.InstantiateCharacter(GameConstant.NO_OF_CHARACTER_LEVEL5, LevelManager.instance.character);
            if (storeCharacterGameobj != null)
            {
                storeCharacterGameobj.GetComponent<ControlCharacterPatience>().enabled = true;
            }
            total_no_Of_Customer.text = GameConstant.NO_OF_CHARACTER_LEVEL5.ToString();
            no_of_CustomerCome.text = LevelManager.instance.noOfCharactersCome.ToString();
            LevelManager.instance.noOfItemCome = 0;
        }
        else if (levelCounter == 5)
        {
            LevelManager.instance.InstantiateCharacter(GameConstant.NO_OF_CHARACTER_LEVEL6, LevelManager.instance.character);
            if (storeCharacterGameobj != null)
            {
                storeCharacterGameobj.GetComponent<ControlCharacterPatience>().enabled = true;
            }
            total_no_Of_Customer.text = GameConstant.NO_OF_CHARACTER_LEVEL6.ToString();
            no_of_CustomerCome.text = LevelManager.instance.noOfCharactersCome.ToString();
            LevelManager.instance.noOfItemCome = 0;
        }
        else if (levelCounter == 6)
        {
            LevelManager.instance.InstantiateCharacter(GameConstant.NO_OF_CHARACTER_LEVEL7, LevelManager.instance.character);
            if (storeCharacterGameobj != null)
            {
                storeCharacterGameobj.GetComponent<ControlCharacterPatience>().enabled = true;
            }
            total_no_Of_Customer.text = GameConstant.NO_OF_CHARACTER_LEVEL7.ToString();
            no_of_CustomerCome.text = LevelManager.instance.noOfCharactersCome.ToString();
            LevelManager.instance.noOfItemCome = 0;
        }
        else if (levelCounter == 7)
        {
            LevelManager.instance.InstantiateCharacter(GameConstant.NO_OF_CHARACTER_LEVEL8, LevelManager.instance.character);
            if (storeCharacterGameobj != null)
            {
                storeCharacterGameobj.GetComponent<ControlCharacterPatience>().enabled = true;
            }
            total_no_Of_Customer.text = GameConstant.NO_OF_CHARACTER_LEVEL8.ToString();
            no_of_CustomerCome.text = LevelManager.instance.noOfCharactersCome.ToString();
            LevelManager.instance.noOfItemCome = 0;
        }
        else if (levelCounter == 8)
        {
            LevelManager.instance.InstantiateCharacter(GameConstant.NO_OF_CHARACTER_LEVEL9, LevelManager.instance.character);
            if (storeCharacterGameobj != null)
            {
                storeCharacterGameobj.GetComponent<ControlCharacterPatience>().enabled = true;
            }
            total_no_Of_Customer.text = GameConstant.NO_OF_CHARACTER_LEVEL9.ToString();
            no_of_CustomerCome.text = LevelManager.instance.noOfCharactersCome.ToString();
            LevelManager.instance.noOfItemCome = 0;
        }
        else if (levelCounter == 9)
        {
            LevelManager.instance.InstantiateCharacter(GameConstant.NO_OF_CHARACTER_LEVEL10, LevelManager.instance.character);
            if (storeCharacterGameobj != null)
            {
                storeCharacterGameobj.GetComponent<ControlCharacterPatience>().enabled = true;
            }
            total_no_Of_Customer.text = GameConstant.NO_OF_CHARACTER_LEVEL10.ToString();
            no_of_CustomerCome.text = LevelManager.instance.noOfCharactersCome.ToString();
            LevelManager.instance.noOfItemCome = 0;
        }
    }
    /// <summary>
    /// Every entry of allPage must be assigned, because a null entry throws here.
    /// </summary>
    public void DisableAllPage()
    {
        for (int i = 0; i < allPage.Length; i++)
        {
            allPage[i].SetActive(false);
        }
    }
    /// <summary>
    /// A purchase needs fewer than 20 bags and at least 5 coins: 4 bags and 12 coins become 5 bags
    /// and 7 coins. At 20 bags only "SufficientBagsPopUp" opens, and with fewer than 5 coins
    /// nothing changes.
    /// </summary>
    public void BagButtonClick()
    {
        if (GameDatabase.instance.GetBagValue() < 20)
        {
            if (GameDatabase.instance.GetCoinValue() >= 5)
            {
                coin = GameDatabase.instance.GetCoinValue();
                coin = coin - 5;
                GameDatabase.instance.SetCoinAmount(coin);           //Bag Coin equal to 5
                target_Page_No_CoinText.text = coin.ToString();


                number_Of_Bags = GameDatabase.instance.GetBagValue();
                number_Of_Bags = number_Of_Bags + 1;
                GameDatabase.instance.SetBagAmount(number_Of_Bags);
                target_Page_no_of_Bags.text = number_Of_Bags.ToString();
            }
        }
        else
        {
            UIController.instance.dscreens["SufficientBagsPopUp"].SetActive(true);

        }
        // Checked after any purchase, so spending the last 5 coins (5 becomes 0) while holding
        // more than one bag opens "InsufficientCoin" right away.
        if (GameDatabase.instance.GetBagValue() > 1 && GameDatabase.instance.GetCoinValue() == 0)
        {
            UIController.instance.dscreens["InsufficientCoin"].SetActive(true);
        }
    }
    public void SavedLevelCounterData()
    {
        // "Level" holds one more than the highest cleared index. Clearing index 2 with a stored 2
        // writes 3, while replaying index 0 with a stored 3 leaves it unchanged.
        int storeleveltemp = PlayerPrefs.GetInt("Level", 0);
        if (levelCounter >= storeleveltemp)
        {
            PlayerPrefs.SetInt("Level", (levelCounter + 1));
            storeLevelCounter = levelCounter + 1;
            print("StorelevelCounter:............" + storeLevelCounter);
            PlayerPrefs.Save();
        }
        // Per-level keys are one-based, so index 2 reads and writes "LevelButton_3". The best
        // coins are written only when strictly larger, and this branch makes no explicit Save
        // call.
        int storePrelevelcointemp = PlayerPrefs.GetInt("LevelButton_" + (levelCounter + 1), 0);
        if (storePerLevelCoin > storePrelevelcointemp)
        {
            print("StorePerlevelCoin:............." + storePerLevelCoin);
            print("PreLevelCoin:............." + storePrelevelcointemp);
            PlayerPrefs.SetInt("LevelButton_" + (levelCounter + 1), storePerLevelCoin);
        }

    }
    /// <summary>
    /// Button i is open when i is at most storeLevelCounter: with 3 stored, buttons 0 to 3 are open
    /// and buttons 4 onward show lockUnlockImage[0]. lockImage needs at least as many entries as
    /// levelButton.
    /// </summary>
    public void UnlockLevel()
    {

        for (int i = 0; i < levelButton.Length; i++)
        {
            if ((storeLevelCounter + 1) <= i)
            {
                levelButton[i].GetComponent<Button>().interactable = false;
                lockImage[i].GetComponent<Image>().overrideSprite = lockUnlockImage[0];
            }
            else
            {
                levelButton[i].GetComponent<Button>().interactable = true;
                // Open buttons hide their lock image; the locked branch never reactivates it.
                lockImage[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// The start position is captured before the 0.1 second pause. Vector3.Lerp clamps t to 1, so
    /// once elapsedTime reaches time the position equals endPosition and the loop ends. With time
    /// 0.2 at 60 frames per second, that takes about 12 frames.
    /// </summary>
    public IEnumerator BagLerpingPosition(GameObject obj, Vector3 endPosition, float time)
    {
        print("Baglerping Position" + obj.transform.localPosition);
        float elapsedTime = 0;
        Vector3 startPos = obj.transform.localPosition;
        yield return new WaitForSeconds(0.1f);
        while (obj.transform.localPosition != endPosition)
        {
            obj.transform.localPosition = Vector3.Lerp(startPos, endPosition, (elapsedTime / time));
            elapsedTime += Time.deltaTime;
            yield return 0;
        }
    }
    /// <summary>
    /// The first move takes 0.1 seconds of waiting plus 0.2 seconds of travel, so the 0.3 second
    /// wait lets it finish before the bag and the character leave toward x 18 together. The bag
    /// uses 80 percent of the character's delay time, so it arrives first.
    /// </summary>
    public IEnumerator BagComeBucketAndCharacterLerping()
    {
        StartCoroutine(BagLerpingPosition(bag, new Vector3(2.6f, -2.2f, 0), 0.2f));
        yield return new WaitForSeconds(0.3f);
        StartCoroutine(storeCharacterGameobj.GetComponent<ControlCharacterPatience>().CharacterLerpingPositionAfterPayment(storeCharacterGameobj.GetComponent<ControlCharacterPatience>().character, new Vector3(18f, storeCharacterGameobj.GetComponent<ControlCharacterPatience>().character.transform.localPosition.y,0), storeCharacterGameobj.GetComponent<ControlCharacterPatience>().characterComeDelayTime));
        StartCoroutine(BagLerpingPosition(bag, new Vector3(18f, -2.5f, 0), storeCharacterGameobj.GetComponent<ControlCharacterPatience>().characterComeDelayTime * 0.8f));

    }
    /// <summary>
    /// Loops forever and snaps back to the start each cycle, so it keeps running until it is
    /// stopped with StopCoroutine or its host is disabled.
    /// </summary>
    public IEnumerator HandLerpingPosition(GameObject obj, Vector3 startPosition, Vector3 endPosition, float time)
    {
        while (true)
        {
            Vector3 startPos = startPosition;
            print("Handlerping Position" + obj.transform.localPosition);
            float elapsedTime = 0;
            while (elapsedTime < time)
            {
                obj.transform.localPosition = Vector3.Lerp(startPos, endPosition, (elapsedTime / time));
                elapsedTime += Time.deltaTime;
                yield return 0;
            }
            // From the second cycle on, the start is re-read from the stored item's
            // MoveItem.defaultPos, so that item must exist and carry a MoveItem component.
            startPosition = new Vector3(storeItemGameObj.GetComponent<MoveItem>().defaultPos.x, storeItemGameObj.GetComponent<MoveItem>().defaultPos.y,storeItemGameObj.GetComponent<MoveItem>().defaultPos.z);
            print("startPos:..............."+startPos);
            print("endpos:..............."+endPosition);
        }

    }
}
