/*
 * Drives one shop customer through a checkout. The character walks in, an item for the current
 * level is spawned and slides to the counter, and a patience arrow then starts climbing. The
 * player is steered to the calculator or the barcode scanner depending on the level. On payment
 * the remaining patience decides the coins earned and the customer walks out, while letting the
 * arrow reach 1.22 triggers the level-failed page instead. The steps are chained by one-shot bool
 * flags polled in Update and by coroutines that start the next stage when their movement finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Linq;
/// <summary>
/// Each customer carries its own copy of this component, and the component destroys its own
/// GameObject when the customer leaves. The static instance still points at whichever copy woke
/// first.
/// </summary>
public class ControlCharacterPatience : MonoBehaviour
{


    /// <summary>
    /// Its local y is the patience value: it climbs toward 1.22, and the bands (-0.65,0.3],
    /// (0.3,0.8] and (0.8,1.22] pick the mood sprite and the coin reward.
    /// </summary>
    public GameObject patienceArrow;
    /// <summary>
    /// Indices 0 to 2 are the waiting moods for the three patience bands, and 3 to 5 are the same
    /// bands after payment, so at least six entries are needed.
    /// </summary>
    public Sprite[] characterSprite;

    public GameObject character;
    public GameObject item;
    public GameObject rupees, creditCard, nfcCard, nfcRupees;
    /// <summary>
    /// Only indices 0 and 1 of each array are ever picked, because Random.Range(0, 2) on ints
    /// excludes the upper bound; the first array serves levels 2 to 7 and the second serves levels
    /// above 7.
    /// </summary>
    public GameObject[] transactionItem, transactionItemLevel8;

    /// <summary>
    /// These are the durations in seconds of the item slide, the walk in and out, and the full
    /// arrow climb; patienceMeterDelayTime is overwritten per level in OnEnable.
    /// </summary>
    public float itemComeDelayTime, characterComeDelayTime, patienceMeterDelayTime;

   
    /// <summary>
    /// One-shot request set when the character finishes walking in; Update consumes it and clears
    /// it so the item spawns exactly once.
    /// </summary>
    public bool controlInstantiateItem;
    /// <summary>
    /// Once true, the patience coroutine stops swapping the waiting sprites so the after-payment
    /// sprite stays visible.
    /// </summary>
    public bool controlLerpingCharacter;

    public int itemDestroy;
    public Sprite[] posSprite;

    /// <summary>
    /// These are guards that make the walk-in and the failure sequence start only once per enable.
    /// </summary>
    public bool controlCharacterLoss;
    public bool controlCharacterCome;

    public Color nfcColor, creditCardColor;
    public static ControlCharacterPatience instance;
    /// <summary>
    /// Set when the exit begins; it ends the arrow coroutine's loop so patience freezes at the
    /// value used for the reward.
    /// </summary>
    public bool controlPatienceMeter;
 
    /// <summary>
    /// The first component to wake keeps the static slot; later customers do not replace it.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Resets the shared GameManager UI and this customer's state every time the object is enabled,
    /// so a reused or new customer starts from a clean counter.
    /// </summary>
    private void OnEnable()
    {
        // Captures the current tints; CharacterSpriteAfterPayment later adjusts their alpha.
        nfcColor = nfcCard.GetComponent<SpriteRenderer>().color;
        creditCardColor = GameManager.instance.creditCardMachineGameplay.GetComponent<SpriteRenderer>().color;
        GameManager.instance.bag.transform.localPosition = new Vector3(11.7f, 1.98f,0);
        controlCharacterCome = false;
        controlCharacterLoss = false;
        GameManager.instance.billAmountPos.text = "0";
        GameManager.instance.creditCardMachine.SetActive(false);
        GameManager.instance.creditCard.SetActive(false);
        GameManager.instance.barcodeScannerHand.SetActive(false);
        // The card's parent collider is re-enabled so the card can be interacted with again for
        // this customer.
        GameManager.instance.creditCard.transform.parent.GetComponent<Collider2D>().enabled=true;
        if (BarcodeScanner.instance != null)
        {
            BarcodeScanner.instance.storeBillAmountPos = 0;
        }
        if (Calculator.instance != null)
        {
            Calculator.instance.ResetAllText();
        }
        itemDestroy = 0;
        GameManager.instance.pos.GetComponent<SpriteRenderer>().sprite = posSprite[0];
        rupees.SetActive(false);
        creditCard.SetActive(false);
        nfcCard.SetActive(false);
        nfcRupees.SetActive(false);
        controlInstantiateItem = false;
        // This must run before the item arrives, because ItemLerpingPosition passes
        // patienceMeterDelayTime to the arrow coroutine.
        ChangePatienceArrowDelayTime();
        character = GameManager.instance.storeCharacterGameobj;
        controlLerpingCharacter = false;
        controlPatienceMeter = false;
    }
    void Start()
    {

    }
    void Update()
    {
        
        if (!controlCharacterCome)
        {
            controlCharacterCome = true;

            // This starts the chain: the walk-in ends by setting controlInstantiateItem, which the
            // block below picks up on a later frame.
            StartCoroutine(CharacterLerpingPosition(GameManager.instance.storeCharacterGameobj, new Vector3(-0.35f, character.transform.localPosition.y, 0), characterComeDelayTime));
           
        }

        if (controlInstantiateItem)
        {
            Debug.Log("Instantaite............................");
            controlInstantiateItem = false;
            // Spawning goes through LevelManager, which is expected to fill
            // GameManager.storeItemGameObj; the null check below covers the case where no item was
            // stored.
            InstantiateItemOfDifferentLevel();
           
            if (GameManager.instance.storeItemGameObj != null)
            {
                // The collider stays off while the item slides in; ItemScanDecision turns it back
                // on only for the barcode levels.
                GameManager.instance.storeItemGameObj.GetComponent<Collider2D>().enabled = false;
                StartCoroutine(ItemLerpingPosition(GameManager.instance.storeItemGameObj, new Vector3(-1.93f, GameManager.instance.storeItemGameObj.transform.localPosition.y, 0), itemComeDelayTime));
            }
           
        }

        if (!controlCharacterLoss)
        {
            // The arrow reaching its top means patience ran out; the exit and level-failed page
            // start once, guarded by controlCharacterLoss.
            if (patienceArrow.transform.localPosition.y >= 1.22f)
            {
                controlCharacterLoss = true;
                StartCoroutine("DelayForLevelFailedPopUp");
            }
        }





    }
   
    /// <summary>
    /// Moves the arrow linearly over time seconds, and each frame it also refreshes the customer's
    /// mood sprite from the new height. For example, with time 20 and a 60 fps frame, t grows by
    /// about 0.00083 per frame and reaches 1 after 20 seconds. The loop ends early as soon as
    /// controlPatienceMeter is set by the exit.
    /// </summary>
    public IEnumerator PatienceArrowLerpingPosition(GameObject obj,Vector3 endPosition,float time)
    {
        float elapsedTime = 0f;
        Vector3 startPos = obj.transform.localPosition;
        yield return new WaitForSeconds(0.1f);
        float t = 0;
        while (t < 1 && !controlPatienceMeter)
        {
            t += Time.deltaTime / time; // Sweeps from 0 to 1 in time seconds
            obj.transform.localPosition = Vector3.Lerp(startPos, endPosition, t); 
            yield return 0;
            // The sprite refresh comes after the yield, so it uses the position written in the
            // previous step.
            if (!controlLerpingCharacter)
            {
                CharacterSpriteChange();

            }
        }
    }
    /// <summary>
    /// Walks the character in. Vector3.Lerp clamps its factor to 1, so once elapsedTime reaches
    /// time the position equals endPosition and the loop exits; for example, time 2 ends after
    /// about 2 seconds of frames.
    /// </summary>
    public IEnumerator CharacterLerpingPosition(GameObject obj, Vector3 endPosition, float time)
    {

        float elapsedTime = 0f;
        Vector3 startPos = obj.transform.localPosition;
        yield return new WaitForSeconds(0.1f);
        while (obj.transform.localPosition != endPosition)
        {
            obj.transform.localPosition = Vector3.Lerp(startPos, endPosition, elapsedTime / time);
            elapsedTime += Time.deltaTime;
            yield return 0;
        }
        // The item spawn is requested only after the character has arrived, which keeps the item
        // from sliding in before the customer.
        controlInstantiateItem = true;
        // Clone names select the greeting clip: these two prefabs get one sound and every other
        // character gets the other one.
        if(GameManager.instance.storeCharacterGameobj.name == "Character2(Clone)"|| GameManager.instance.storeCharacterGameobj.name == "Character1(Clone)")
        {
            SoundManager.instance.CharaceterComeSound();
        }
        else
        {
            SoundManager.instance.CharacterComeManHelloSound();
        }
        
    }
    /// <summary>
    /// Slides the item to the counter with the same clamped-Lerp loop. When it arrives, the
    /// patience countdown starts toward y 1.22 and the scan method for the level is chosen.
    /// </summary>
    public IEnumerator ItemLerpingPosition(GameObject obj, Vector3 endPosition, float time)
    {
        SoundManager.instance.ItemComeSound();
        
        float elapsedTime = 0f;
        Vector3 startPos = obj.transform.localPosition;
        yield return new WaitForSeconds(0.1f);
        Debug.Log("Endposition:" + endPosition);
        while (obj.transform.localPosition != endPosition)
        {
            obj.transform.localPosition = Vector3.Lerp(startPos, endPosition, elapsedTime / time);
            elapsedTime += Time.deltaTime;

            yield return 0;
        }
        // The arrow keeps its x and only climbs in y; patience starts draining only once the item
        // is on the counter.
        StartCoroutine(PatienceArrowLerpingPosition(patienceArrow, new Vector3(patienceArrow.transform.localPosition.x, 1.22f, 0), patienceMeterDelayTime));
        ItemScanDecision();
       
    }

    /// <summary>
    /// Maps the arrow height to one of three waiting sprites. At or below -0.65, or above 1.22, no
    /// branch matches and the sprite is left as it was.
    /// </summary>
    public void CharacterSpriteChange()
    {
        if (patienceArrow.transform.localPosition.y>-0.65f&& patienceArrow.transform.localPosition.y <= 0.3f)
        {
            GameManager.instance.storeCharacterGameobj.GetComponent<SpriteRenderer>().sprite = GetComponent<ControlCharacterPatience>().characterSprite[0];
        }
        else if (patienceArrow.transform.localPosition.y > 0.3f && patienceArrow.transform.localPosition.y <= 0.8f)
        {
            GameManager.instance.storeCharacterGameobj.GetComponent<SpriteRenderer>().sprite = GetComponent<ControlCharacterPatience>().characterSprite[1];
        }
        else if (patienceArrow.transform.localPosition.y > 0.8f && patienceArrow.transform.localPosition.y <= 1.22f)
        {
            GameManager.instance.storeCharacterGameobj.GetComponent<SpriteRenderer>().sprite = GetComponent<ControlCharacterPatience>().characterSprite[2];
        }
    }
    /// <summary>
    /// Called when payment starts. It locks the sprite to the after-payment variant for the current
    /// patience band, then reveals the payment object allowed by the level.
    /// </summary>
    public void CharacterSpriteAfterPayment()
    {
        controlLerpingCharacter = true;
        if (patienceArrow.transform.localPosition.y > -0.65f && patienceArrow.transform.localPosition.y <= 0.3f)
        {
            GameManager.instance.storeCharacterGameobj.GetComponent<SpriteRenderer>().sprite = GetComponent<ControlCharacterPatience>().characterSprite[3];
        }
        else if (patienceArrow.transform.localPosition.y > 0.3f && patienceArrow.transform.localPosition.y <= 0.8f)
        {
            GameManager.instance.storeCharacterGameobj.GetComponent<SpriteRenderer>().sprite = GetComponent<ControlCharacterPatience>().characterSprite[4];
        }
        else if (patienceArrow.transform.localPosition.y > 0.8f && patienceArrow.transform.localPosition.y <= 1.22f)
        {
            GameManager.instance.storeCharacterGameobj.GetComponent<SpriteRenderer>().sprite = GetComponent<ControlCharacterPatience>().characterSprite[5];
        }

        // Levels 0 and 1 always pay in cash: the rupees are shown, the POS gets its cash sprite,
        // and the card and NFC tint alphas are set to 120/255, about 0.47.
        if (GameManager.instance.levelCounter == 0 || GameManager.instance.levelCounter == 1)
        {
            rupees.SetActive(true);
            GameManager.instance.pos.GetComponent<SpriteRenderer>().sprite = GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().posSprite[1];
            float tempNFCAlpha = 120f / 255f;
            nfcColor.a = tempNFCAlpha;
            creditCardColor.a = tempNFCAlpha;
        }
        if (GameManager.instance.levelCounter > 1 && GameManager.instance.levelCounter <= 7)
        {
            // Levels 2 to 7 pick cash or card at random from the first two entries, and the POS
            // switches to the cash sprite only when the pick is named Rupees.
            GameObject subItem = transactionItem[Random.Range(0, 2)];
            subItem.SetActive(true);
            Debug.Log("Transaction Item Name:............."+subItem.name);
            if (subItem.name == "Rupees")
            {
                GameManager.instance.pos.GetComponent<SpriteRenderer>().sprite = GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().posSprite[1];
            }
        }
        // Above level 7 the same random choice uses the second array, and both tint alphas return
        // to fully opaque.
        if (GameManager.instance.levelCounter > 7)
        {
            GameObject subItem = transactionItemLevel8[Random.Range(0, 2)];
            subItem.SetActive(true);
            Debug.Log("Transaction Item Name:............." + subItem.name);
            if (subItem.name == "Rupees")
            {
                GameManager.instance.pos.GetComponent<SpriteRenderer>().sprite = GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().posSprite[1];
            }
            creditCardColor.a = 1;
            nfcColor.a = 1;
        }
    }
    private void RandomWithinRupeesAndCreditCard()
    {
        

    }
    /// <summary>
    /// Maps levelCounter 0 to 9 to the constants numbered 1 to 10; any other level keeps the
    /// previous value of patienceMeterDelayTime.
    /// </summary>
    private void ChangePatienceArrowDelayTime()
    {
        if (GameManager.instance.levelCounter == 0)
        {
            patienceMeterDelayTime = GameConstant.PATIENCE_ARROW_DELAY_TIME_LEVEL1;
        }
        else if (GameManager.instance.levelCounter == 1)
        {
            patienceMeterDelayTime = GameConstant.PATIENCE_ARROW_DELAY_TIME_LEVEL2;
        }
        else if (GameManager.instance.levelCounter == 2)
        {
            patienceMeterDelayTime = GameConstant.PATIENCE_ARROW_DELAY_TIME_LEVEL3;
        }
        else if (GameManager.instance.levelCounter == 3)
        {
            patienceMeterDelayTime = GameConstant.PATIENCE_ARROW_DELAY_TIME_LEVEL4;
        }
        else if (GameManager.instance.levelCounter == 4)
        {
            patienceMeterDelayTime = GameConstant.PATIENCE_ARROW_DELAY_TIME_LEVEL5;
        }
        else if (GameManager.instance.levelCounter == 5)
        {
            patienceMeterDelayTime = GameConstant.PATIENCE_ARROW_DELAY_TIME_LEVEL6;
        }
        else if (GameManager.instance.levelCounter == 6)
        {
            patienceMeterDelayTime = GameConstant.PATIENCE_ARROW_DELAY_TIME_LEVEL7;
        }
        else if (GameManager.instance.levelCounter == 7)
        {
            patienceMeterDelayTime = GameConstant.PATIENCE_ARROW_DELAY_TIME_LEVEL8;
        }
        else if (GameManager.instance.levelCounter == 8)
        {
            patienceMeterDelayTime = GameConstant.PATIENCE_ARROW_DELAY_TIME_LEVEL9;
        }
        else if (GameManager.instance.levelCounter == 9)
        {
            patienceMeterDelayTime = GameConstant.PATIENCE_ARROW_DELAY_TIME_LEVEL10;
        }
    }

    /// <summary>
    /// Passes LevelManager the character count, the item count and the item list for the current
    /// level, offset by one as above. Levels outside 0 to 9 spawn nothing, which leaves the item
    /// slide in Update skipped if no stored item exists.
    /// </summary>
    public void InstantiateItemOfDifferentLevel()
    {
        if (GameManager.instance.levelCounter == 0)
        {
            LevelManager.instance.InstantiateLevelItems(GameConstant.NO_OF_CHARACTER_LEVEL1, GameConstant.NO_OF_ITEM_LEVEL1, LevelManager.instance.level1_item);
        }
        else if (GameManager.instance.levelCounter == 1)
        {
            LevelManager.instance.InstantiateLevelItems(GameConstant.NO_OF_CHARACTER_LEVEL2, GameConstant.NO_OF_ITEM_LEVEL2, LevelManager.instance.level2_item);
        }
        else if (GameManager.instance.levelCounter == 2)
        {
            LevelManager.instance.InstantiateLevelItems(GameConstant.NO_OF_CHARACTER_LEVEL3, GameConstant.NO_OF_ITEM_LEVEL3, LevelManager.instance.level3_item);
        }
        else if (GameManager.instance.levelCounter == 3)
        {
            LevelManager.instance.InstantiateLevelItems(GameConstant.NO_OF_CHARACTER_LEVEL4, GameConstant.NO_OF_ITEM_LEVEL4, LevelManager.instance.level4_item);
        }
        else if (GameManager.instance.levelCounter == 4)
        {
            LevelManager.instance.InstantiateLevelItems(GameConstant.NO_OF_CHARACTER_LEVEL5, GameConstant.NO_OF_ITEM_LEVEL5, LevelManager.instance.level5_item);
        }
        else if (GameManager.instance.levelCounter == 5)
        {
            LevelManager.instance.InstantiateLevelItems(GameConstant.NO_OF_CHARACTER_LEVEL6, GameConstant.NO_OF_ITEM_LEVEL6, LevelManager.instance.level6_item);
        }
        else if (GameManager.instance.levelCounter == 6)
        {
            LevelManager.instance.InstantiateLevelItems(GameConstant.NO_OF_CHARACTER_LEVEL7, GameConstant.NO_OF_ITEM_LEVEL7, LevelManager.instance.level7_item);
        }
        else if (GameManager.instance.levelCounter == 7)
        {
            LevelManager.instance.InstantiateLevelItems(GameConstant.NO_OF_CHARACTER_LEVEL8, GameConstant.NO_OF_ITEM_LEVEL8, LevelManager.instance.level8_item);
        }
        else if (GameManager.instance.levelCounter == 8)
        {
            LevelManager.instance.InstantiateLevelItems(GameConstant.NO_OF_CHARACTER_LEVEL9, GameConstant.NO_OF_ITEM_LEVEL9, LevelManager.instance.level9_item);
        }
        else if (GameManager.instance.levelCounter == 9)
        {
            LevelManager.instance.InstantiateLevelItems(GameConstant.NO_OF_CHARACTER_LEVEL10, GameConstant.NO_OF_ITEM_LEVEL10, LevelManager.instance.level10_item);
        }
    }

    /// <summary>
    /// Exit sequence, used both after payment and when patience runs out. Coins are computed first
    /// and the arrow is frozen, so the reward uses the patience value at the moment of leaving.
    /// </summary>
    public IEnumerator CharacterLerpingPositionAfterPayment(GameObject obj, Vector3 endPosition, float time)
    {

        CoinCalculateInGamePlay();
        controlPatienceMeter = true;

        float elapsedTime = 0f;
        Vector3 startPos = obj.transform.localPosition;
        yield return new WaitForSeconds(0.1f);
        while (obj.transform.localPosition != endPosition)
        {
            
            obj.transform.localPosition = Vector3.Lerp(startPos, endPosition, elapsedTime / time);
            elapsedTime += Time.deltaTime;
            yield return 0;
        }
        // A bag is used up only when the customer did not run out of patience; the count is read
        // from GameDatabase, reduced by one and written back along with the on-screen text.
        if (patienceArrow.transform.localPosition.y < 1.22f)
        {
            int no_of_Bags = GameDatabase.instance.GetBagValue() - 1;

            GameManager.instance.gameplay_Page_no_of_Bags.text = no_of_Bags.ToString();
            GameDatabase.instance.SetBagAmount(no_of_Bags);
        }
        Debug.Log("total no .of Customer" + GameManager.instance.total_no_Of_Customer);
        Debug.Log("no. of Customer Came" + GameManager.instance.no_of_CustomerCome);
        // Compares the two counters as displayed strings; when they match, the last customer of
        // the level has been served and the reward page, particles, clapping and ad swap are
        // shown.
        if (GameManager.instance.total_no_Of_Customer.text == GameManager.instance.no_of_CustomerCome.text)
        {

            //----------------------reward Page
            GameManager.instance.allPage[2].SetActive(true);
            GameManager.instance.storeParticleEffect = Instantiate(GameManager.instance.particleEffect, new Vector3(0f, 6f, 0f), Quaternion.identity);
            SoundManager.instance.ClappingSound();
            Admob.Instance.HideBannerAd();
            Admob.Instance.showNativeBanner(GoogleMobileAds.Api.AdPosition.Top);
        }
        // After this, the component destroys its own object, which also stops any coroutines still
        // running on it, including the arrow loop.
        GameManager.instance.TargetPagePlayButtonClick();
        Destroy(this.gameObject);

    }

    /// <summary>
    /// Resets the calculator's prices and counter, enables its buttons, and plays the pop-up
    /// animation before activating it. It does nothing if no Calculator exists.
    /// </summary>
    public void ShowCalculator()
    {
        if (Calculator.instance != null)
        {
           
            Calculator.instance.PriceInitialize();

            /// Enable Calculator
            Calculator.instance.DisableAllButton(true);
            Calculator.instance.clearButton.GetComponent<Button>().interactable = true;
            Calculator.instance.controlCounter = 0;

            Calculator.instance.Check(Calculator.instance.controlCounter);
            Calculator.instance.calculatorPopup.GetComponent<Animation>().Play("CalculatorPopUp");
            Calculator.instance.calculatorPopup.SetActive(true);
        }
    }

    /// <summary>
    /// Levels 0, 1, 8 and 9 are handled with the calculator, and levels 2 to 7 with the barcode
    /// scanner. Any other level leaves both hidden.
    /// </summary>
    public void ItemScanDecision()
    {
        if (GameManager.instance.levelCounter == 0 || GameManager.instance.levelCounter == 1 ||GameManager.instance.levelCounter == 8 || GameManager.instance.levelCounter == 9)
        {
            ShowCalculator();
        }
        if (GameManager.instance.levelCounter > 1 && GameManager.instance.levelCounter <= 7)
        {
            // Enabling the collider here lets the scanner hand interact with the item, which was
            // unclickable during its slide.
            GameManager.instance.storeItemGameObj.GetComponent<Collider2D>().enabled = true;
            GameManager.instance.barcodeScannerHand.SetActive(true);
            GameManager.instance.barcodeScannerHand.GetComponent<Animation>().Play("HandLerpingbarCode");
            if (Calculator.instance != null)
            { 
                Calculator.instance.calculatorPopup.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Plays the leaving sound unless patience ran out, sets the waiting sprite for the current
    /// band, and awards coins by band. The bands award 15, 10 and 5 coins.
    /// </summary>
    public void CoinCalculateInGamePlay()
    {
        if (patienceArrow.transform.localPosition.y < 1.22f)
        {
            if (GameManager.instance.storeCharacterGameobj.name == "Character2(Clone)"|| GameManager.instance.storeCharacterGameobj.name== "Character1(Clone)")
            {
                SoundManager.instance.CharacterGoneSound();
            }
            else
            {
                SoundManager.instance.CharacterGoneManThankYouSound();
            }
            
        }
        if (patienceArrow.transform.localPosition.y > -0.65f && patienceArrow.transform.localPosition.y <= 0.3f)
        {
            GameManager.instance.storeCharacterGameobj.GetComponent<SpriteRenderer>().sprite = GetComponent<ControlCharacterPatience>().characterSprite[0];
        }
        else if (patienceArrow.transform.localPosition.y > 0.3f && patienceArrow.transform.localPosition.y <= 0.8f)
        {
            GameManager.instance.storeCharacterGameobj.GetComponent<SpriteRenderer>().sprite = GetComponent<ControlCharacterPatience>().characterSprite[1];
        }
        else if (patienceArrow.transform.localPosition.y > 0.8f && patienceArrow.transform.localPosition.y <= 1.22f)
        {
            GameManager.instance.storeCharacterGameobj.GetComponent<SpriteRenderer>().sprite = GetComponent<ControlCharacterPatience>().characterSprite[2];
        }
        // The persistent total is read from GameDatabase, not from GameManager.coin. For example,
        // a stored 100 with the arrow at y 0.5 becomes 110 in both the text and the database.
        if (patienceArrow.transform.localPosition.y > -0.65f && patienceArrow.transform.localPosition.y <= 0.3f)
        {
            GameManager.instance.coin += 15;
            GameManager.instance.storePerLevelCoin += 15;
            int storeCoinInDataBase = GameDatabase.instance.GetCoinValue() + 15;


            GameManager.instance.gamePlayCoinText.text = storeCoinInDataBase.ToString();
            Debug.Log("storePerLevelCoin:" + GameManager.instance.storePerLevelCoin);
            GameDatabase.instance.SetCoinAmount(storeCoinInDataBase);
        }
        else if (patienceArrow.transform.localPosition.y > 0.3f && patienceArrow.transform.localPosition.y <= 0.8f)
        {
            GameManager.instance.coin += 10;
            GameManager.instance.storePerLevelCoin += 10;
            int storeCoinInDataBase = GameDatabase.instance.GetCoinValue() + 10;


            GameManager.instance.gamePlayCoinText.text = storeCoinInDataBase.ToString();
            Debug.Log("storePerLevelCoin:" + GameManager.instance.storePerLevelCoin);
            GameDatabase.instance.SetCoinAmount(storeCoinInDataBase);
        }
        else if (patienceArrow.transform.localPosition.y > 0.8f && patienceArrow.transform.localPosition.y < 1.22f)
        {
            GameManager.instance.coin += 5;
            GameManager.instance.storePerLevelCoin += 5;
            int storeCoinInDataBase = GameDatabase.instance.GetCoinValue() + 5;


            GameManager.instance.gamePlayCoinText.text = storeCoinInDataBase.ToString();
            Debug.Log("storePerLevelCoin:" + GameManager.instance.storePerLevelCoin);
            GameDatabase.instance.SetCoinAmount(storeCoinInDataBase);
        }
    }

    /// <summary>
    /// Starts the exit on the current customer's component toward x 18, then after 1.5 seconds
    /// freezes the game with Time.timeScale 0 and opens the failure page.
    /// </summary>
    public IEnumerator DelayForLevelFailedPopUp()
    {

        StartCoroutine(GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().CharacterLerpingPositionAfterPayment(GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().character, new Vector3(18f, GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().character.transform.localPosition.y, 0), GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().characterComeDelayTime));
        yield return new WaitForSeconds(1.5f);
        // WaitForSeconds runs on scaled time, so the 1.5-second wait has already finished before
        // the time scale is set to 0; from then on any remaining scaled movement stops.
        Time.timeScale = 0;
       
        GameManager.instance.allPage[1].SetActive(true);
    }


}
