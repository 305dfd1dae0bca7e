// The host's part: builds in code the objects the game's scene would hold, gives every script's
// fields their objects and wires the buttons, in the engine's load order. Art and sound are blank
// placeholders named after what they are.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Scene
{
    /// <summary>
    /// Caches keyed by name, so every request for the same name shares one Sprite or AudioClip;
    /// Art("BlankStar") serves all thirty level stars and the three win stars alike.
    /// </summary>
    readonly Dictionary<string, Sprite> art = new Dictionary<string, Sprite>();
    readonly Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Every object made by Root, in creation order; Build's last loop activates these.
    /// </summary>
    readonly List<GameObject> roots = new List<GameObject>();

    /// <summary>
    /// The canvas screens and the world pages, for the host's show command.
    /// </summary>
    public Transform Canvas;
    /// <summary>
    /// Pause, failed, win and congratulation pages in that order; the same array becomes the game
    /// manager's allPage.
    /// </summary>
    public GameObject[] Pages;

    public Scene(int seed)
    {
        // PlayerLoop.Clear runs and the generator is seeded before anything is built, so a given
        // seed gives the same draws from the first one onward.
        PlayerLoop.Clear();
        UnityEngine.Random.InitState(seed);
        Build();
    }

    static GameObject Make(string name, Transform parent, float x = 0f, float y = 0f, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            // The parent is set before the local position, so the position is taken relative to
            // the parent.
            go.transform.parent = parent;
        }
        go.transform.localPosition = new Vector3(x, y, 0f);
        // Activation comes last, after name, parent and position are in place.
        go.SetActive(active);
        return go;
    }

    GameObject Root(string name, float x = 0f, float y = 0f)
    {
        // Roots start inactive whatever their use, so their scripts are all wired before Build's
        // last loop switches on all but the pages.
        GameObject go = Make(name, null, x, y, false);
        roots.Add(go);
        return go;
    }

    Sprite Art(string name)
    {
        if (!art.TryGetValue(name, out Sprite sprite))
        {
            art[name] = sprite = new Sprite { name = name };
        }
        return sprite;
    }

    AudioClip Sound(string name, float seconds = 0.5f)
    {
        if (!sounds.TryGetValue(name, out AudioClip clip))
        {
            // Length in samples is seconds times 44100, truncated, in mono: 0.5 s gives 22050
            // samples and the 60 s music 2,646,000. The cache keys on name alone, so a later call
            // with another length gets the first clip.
            sounds[name] = clip = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
        }
        return clip;
    }

    /// <summary>
    /// Sprite on a world object, unlike the Image overload below, which is for the canvas.
    /// </summary>
    SpriteRenderer Picture(GameObject go, string sprite)
    {
        SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
        renderer.sprite = Art(sprite);
        return renderer;
    }

    /// <summary>
    /// A world object the player can tap or drag, or drop something on.
    /// </summary>
    GameObject Solid(string name, Transform parent, float x, float y, string sprite, bool active = true)
    {
        // The Collider2D is what makes the object a tap or drag target for the host's Touchable
        // lookup.
        GameObject go = Make(name, parent, x, y, active);
        Picture(go, sprite);
        go.AddComponent<Collider2D>();
        return go;
    }

    TextMesh WorldLabel(string name, Transform parent, float x, float y)
    {
        GameObject go = Make(name, parent, x, y);
        TextMesh label = go.AddComponent<TextMesh>();
        go.AddComponent<MeshRenderer>();
        // Labels go on the sorting layer named Labels at order 5, set through SortingLayerExposer.
        SortingLayerExposer exposer = go.AddComponent<SortingLayerExposer>();
        exposer.SortingLayerName = "Labels";
        exposer.SortingOrder = 5;
        return label;
    }

    /// <summary>
    /// Static because it uses no cached art.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    Image Picture(string name, Transform parent, string sprite, float x = 0f, float y = 0f, bool active = true)
    {
        Image image = Make(name, parent, x, y, active).AddComponent<Image>();
        image.sprite = Art(sprite);
        return image;
    }

    GameObject UiButton(string name, Transform parent, UnityAction click, float x = 0f, float y = 0f)
    {
        // The button's image gets a sprite named after the button itself; Host.Show relies on that
        // match to skip button images whose sprite hasn't changed.
        GameObject go = Picture(name, parent, name, x, y).gameObject;
        go.AddComponent<Button>().onClick.AddListener(click);
        return go;
    }

    void Build()
    {
        GameObject camera = Root("Main Camera");
        // The camera sits ten units back on z; Make puts every other object at z 0.
        camera.transform.localPosition = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        GameObject database = Root("GameDatabase");
        database.AddComponent<GameDatabase>();
        // The managers are kept in locals because later builders fill their fields.
        GameManager gm = Root("GameManager").AddComponent<GameManager>();
        Root("GameConstant").AddComponent<GameConstant>();
        LevelManager levels = Root("LevelManager").AddComponent<LevelManager>();
        SoundManager sound = Root("SoundManager").AddComponent<SoundManager>();
        GameObject music = Root("BackgroundMusic");
        // The music's source gets a silent 60-second clip.
        music.AddComponent<AudioSource>().clip = Sound("BackgroundMusic", 60f);
        music.AddComponent<BackGroundAudioloop>();
        Root("Admob").AddComponent<Admob>();
        GameObject canvas = Root("Canvas");
        canvas.AddComponent<RectTransform>();
        // Kept for Host.Show, which lists the canvas's children as screens.
        Canvas = canvas.transform;
        GameObject world = Root("GamePlayWorld");
        GameObject pausePage = Root("PausePage");
        GameObject failedPage = Root("LevelFailedPage");
        GameObject winPage = Root("WinPage");
        GameObject congratulationPage = Root("CongratulationPage");
        // Pages are roots too, but the final loop leaves them inactive.
        Pages = new[] { pausePage, failedPage, winPage, congratulationPage };
        // Made with Make, not Root, so the holder is never in roots and stays inactive; everything
        // under it is a prefab.
        GameObject prefabs = Make("Prefabs", null, 0f, 0f, false);

        // The clip names don't follow the field names, so itemdestroy gets ItemInBag and
        // characterCome gets CustomerHello.
        sound.itemCome_AudioClip = Sound("ItemCome");
        sound.characterCome_AudioClip = Sound("CustomerHello");
        sound.itemdestroy_AudioClip = Sound("ItemInBag");
        sound.characterGone_AudioClip = Sound("CustomerThankYou");
        sound.charactercomeMan_AudioClip = Sound("ManHello");
        sound.characterGoneMan_AudioClip = Sound("ManThankYou");
        sound.button_AudioClip = Sound("KeyClick");
        sound.clappSoundAudioClip = Sound("Clapping");

        UIController ui = canvas.AddComponent<UIController>();
        // The order matters: BuildWorld reads gm.calculator, which BuildCalculator (called from
        // BuildScreens) sets, and BuildPages reuses Pages set above.
        BuildScreens(ui, gm, canvas.transform);
        BuildWorld(gm, world.transform);
        BuildPages(gm, pausePage, failedPage, winPage, congratulationPage);
        BuildPrefabs(gm, levels, prefabs.transform);

        foreach (GameObject root in roots)
        {
            // IndexOf gives -1 for any root that isn't a page, so every root but the four pages is
            // switched on; the prefab holder isn't a root and stays off.
            root.SetActive(Array.IndexOf(Pages, root) < 0);
        }
    }

    void BuildScreens(UIController ui, GameManager gm, Transform canvas)
    {
        ui.moreAppsUrl = "https://example.com/more-apps";
        ui.SoundOn = Art("SoundOn");
        ui.SoundOff = Art("SoundOff");
        ui.Musicon = Art("MusicOn");
        ui.MusicOff = Art("MusicOff");
        ui.buttonTapAudioClip = Sound("ButtonTap");

        // The main menu is the only canvas screen made active; the rest start hidden.
        Transform menu = Make("MainMenuPage", canvas).transform;
        UiButton("PlayButton", menu, ui.PlayButtonClick).AddComponent<JellyEffect>();
        ui.soundOnOff = UiButton("SoundButton", menu, ui.SoundOnOffClick);
        ui.musicOnOff = UiButton("MusicButton", menu, ui.MusicOnOffClick);
        UiButton("MoreAppsButton", menu, ui.More_Apps_Button_Clicked);

        Transform selection = Make("LevelSelectionPage", canvas, 0f, 0f, false).transform;
        // Both arrays are indexed by zero-based level, while object names count from 1.
        gm.levelButton = new GameObject[10];
        gm.lockImage = new GameObject[10];
        gm.lockUnlockImage = new[] { Art("Lock"), Art("Unlock") };
        for (int i = 0; i < 10; i++)
        {
            // Each listener captures its own copy; capturing i would have every button pass 10,
            // the loop's final value.
            int index = i;
            // Two rows of five, 200 apart: x = -400 + 200 * (i % 5) gives -400 for levels 1 and 6
            // and 400 for levels 5 and 10; the first row is at y 100, the second at -100.
            GameObject button = Make("LevelButton_" + (i + 1), selection, -400f + 200f * (i % 5), i < 5 ? 100f : -100f);
            button.AddComponent<Image>().sprite = Art("LevelButton");
            button.AddComponent<Button>().onClick.AddListener(() => gm.ApplySelectedLevel(index));
            gm.levelButton[i] = button;
            // Each button gets three blank star images and the shared FullStar sprite.
            StarCounter stars = button.AddComponent<StarCounter>();
            stars.firstStar = Picture("L" + (i + 1) + "Star1", button.transform, "BlankStar");
            stars.secondStar = Picture("L" + (i + 1) + "Star2", button.transform, "BlankStar");
            stars.thirdStar = Picture("L" + (i + 1) + "Star3", button.transform, "BlankStar");
            stars.fullStar = Art("FullStar");
            gm.lockImage[i] = Picture("L" + (i + 1) + "Lock", button.transform, "Lock").gameObject;
        }
        UiButton("HomeButton", selection, ui.LevelSelectionHomeButton);

        Transform target = Make("TargetPage", canvas, 0f, 0f, false).transform;
        gm.target_Page_No_Of_Level = Label("LevelText", target);
        gm.target_Page_No_Of_Customer = Label("CustomersText", target);
        gm.target_Page_Required_Bag = Label("RequiredBagsText", target);
        gm.target_Page_No_CoinText = Label("CoinsText", target);
        gm.target_Page_no_of_Bags = Label("BagsText", target);
        UiButton("BagButton", target, ui.TargetPageBagButtonClick);
        UiButton("TargetPlayButton", target, ui.TargetPagePlay_Button);
        UiButton("TargetBackButton", target, ui.TargetPageLevelSelectionButtonClick);

        Transform play = Make("GamePlay", canvas, 0f, 0f, false).transform;
        gm.gamePlayCoinText = Label("CoinText", play);
        gm.gameplay_Page_no_of_Bags = Label("GameplayBagsText", play);
        gm.total_no_Of_Customer = Label("TotalCustomersText", play);
        gm.no_of_CustomerCome = Label("CustomerCountText", play);
        gm.gameplayPagePauseButton = UiButton("PauseButton", play, ui.PauseButton_Click);
        Image belt = Picture("ConveyorBelt", play, "ConveyorBelt");
        // Three belt frames for ConveyBeltAnimation.
        belt.gameObject.AddComponent<ConveyBeltAnimation>().conveyBelt = new[] { Art("ConveyorBelt1"), Art("ConveyorBelt2"), Art("ConveyorBelt3") };
        BuildCalculator(gm, play);
        BuildCardKeypad(gm, play);

        // Each pop-up is a hidden canvas child holding only its close or confirm button.
        UiButton("SufficientBagsCloseButton", Make("SufficientBagsPopUp", canvas, 0f, 0f, false).transform, ui.SufficientBagsPopUpCrossButton);
        UiButton("InsufficientCoinOkButton", Make("InsufficientCoin", canvas, 0f, 0f, false).transform, ui.InsufficientCoinOkButton);
        UiButton("InsufficientBagsCloseButton", Make("InsufficientBagsPopUp", canvas, 0f, 0f, false).transform, ui.InsufficientBagsPopupCrossButton);
        UiButton("FreeCoinsButton", Make("InsufficientBagsAndCoin", canvas, 0f, 0f, false).transform, ui.InsufficientBagsAndCoin);
    }

    /// <summary>
    /// The keys the hand points at stand where Calculator's table puts them, so the hand (35 below a
    /// key) shows which one to press.
    /// </summary>
    void BuildCalculator(GameManager gm, Transform play)
    {
        GameObject go = Make("Calculator", play);
        Calculator calculator = go.AddComponent<Calculator>();
        gm.calculator = go;
        calculator.resultField = Label("CalculatorDisplay", go.transform);
        calculator.billAmount = Label("CalculatorBill", go.transform);
        var keys = new List<GameObject>();
        float[] digitX = { -158f, -156f, -54.7f, 48.6f, -158f, -56f, 48f, -158f, -54f, 47f };
        float[] digitY = { -178f, 68f, 68f, 68f, -17f, -17f, -17f, -98f, -96f, -96f };
        for (int d = 0; d < 10; d++)
        {
            // Copied per key for the same closure reason as the level buttons.
            int digit = d;
            // Digit keys stand at the positions in digitX and digitY, indexed by digit.
            keys.Add(UiButton("Key" + d, go.transform, () => calculator.AddDigit(digit), digitX[d], digitY[d]));
        }
        keys.Add(UiButton("KeyPoint", go.transform, calculator.SetMultiPlyer, 150.3f, -96.7f));
        // Operation codes start at 1 for plus; the loop below gives minus 2, multiply 3, divide 4,
        // modulo 5, square root 6 and percent 7.
        keys.Add(UiButton("KeyPlus", go.transform, () => calculator.SaveOperation(1), 150f, 68f));
        string[] operations = { "KeyMinus", "KeyMultiply", "KeyDivide", "KeyModulo", "KeySquareRoot", "KeyPercent" };
        for (int i = 0; i < operations.Length; i++)
        {
            int operation = i + 2;
            // The column sits at x 250 and steps down 60 per key: minus at y 68, percent at 68 -
            // 300 = -232.
            keys.Add(UiButton(operations[i], go.transform, () => calculator.SaveOperation(operation), 250f, 68f - 60f * i));
        }
        keys.Add(UiButton("KeyEquals", go.transform, calculator.GetResult, 150f, -178f));
        keys.Add(UiButton("KeyMemorySave", go.transform, calculator.SavedToMemory, -158f, 150f));
        keys.Add(UiButton("KeyMemoryRecall", go.transform, calculator.WriteToMemory, -56f, 150f));
        keys.Add(UiButton("KeyMemoryClear", go.transform, calculator.ClearMemory, 48f, 150f));
        keys.Add(UiButton("KeySign", go.transform, calculator.NegativePositive, 150f, 150f));
        // allCal_Button holds 23 keys: ten digits, point, plus, six operations, equals, three
        // memory keys and sign; the clear key is kept apart in its own field.
        calculator.allCal_Button = keys.ToArray();
        calculator.clearButton = UiButton("KeyClear", go.transform, calculator.ClearResult, -31f, -175f);
        calculator.hand = Picture("CalculatorHand", go.transform, "Hand").gameObject;
        calculator.calculatorPopup = Picture("CalculatorPopup", go.transform, "EnterThePrice", 0f, 250f).gameObject;
        calculator.calculatorPopup.AddComponent<Animation>();
    }

    void BuildCardKeypad(GameManager gm, Transform play)
    {
        // The card keypad starts hidden and all its keys sit at its origin, so Show lists them
        // without a place.
        GameObject go = Make("CardKeypad", play, 0f, 0f, false);
        CreditCardMachine keypad = go.AddComponent<CreditCardMachine>();
        gm.creditCardMachine = go;
        keypad.resultField = Label("CardKeypadDisplay", go.transform);
        for (int d = 0; d < 10; d++)
        {
            int digit = d;
            UiButton("Pad" + d, go.transform, () => keypad.AddDigit(digit));
        }
        UiButton("PadPoint", go.transform, keypad.SetMultiPlyer);
        UiButton("PadOK", go.transform, keypad.Click_OK_Button);
        UiButton("PadDel", go.transform, keypad.Click_Del_button);
    }

    void BuildWorld(GameManager gm, Transform world)
    {
        gm.gamePlayPage = world.gameObject;
        gm.pos = Make("Pos", world, -7f, -1.5f);
        Picture(gm.pos, "PosIdle");
        gm.billAmountPos = WorldLabel("PosBill", gm.pos.transform, 0f, 0.3f);
        // Needs BuildCalculator to have run already, since it reads gm.calculator.
        gm.calculator.GetComponent<Calculator>().billAmountPos = gm.billAmountPos;
        gm.barcodeScanner = Solid("Barcode", world, -1.93f, -5.2f, "BarcodeScanner");
        gm.barcodeScanner.AddComponent<BarcodeScanner>();
        gm.barcodeRedLight = Make("RedLight", gm.barcodeScanner.transform, 0f, 0.4f, false);
        Picture(gm.barcodeRedLight, "RedLight");
        gm.bag = Solid("Bag", world, 11.7f, 1.98f, "Bag");
        Solid("CoinDrawer", world, 6f, -6f, "CoinDrawer");
        gm.creditCardMachineGameplay = Solid("CreditCardMachine", world, -7f, -5.5f, "CreditCardMachine");
        // The card sits hidden as a child of the machine, offset from it.
        gm.creditCard = Solid("CardInMachine", gm.creditCardMachineGameplay.transform, 0.66f, 1.21f, "CreditCard", false);
        gm.creditCard.AddComponent<SwipeCreditCard>();
        gm.calculatorhand = Make("BagHand", world, 2f, 0f, false);
        Picture(gm.calculatorhand, "Hand");
        gm.barcodeScannerHand = Make("BarcodeHand", world, -1.93f, -4f, false);
        Picture(gm.barcodeScannerHand, "Hand");
        gm.barcodeScannerHand.AddComponent<Animation>();
    }

    void BuildPages(GameManager gm, GameObject pause, GameObject failed, GameObject win, GameObject congratulation)
    {
        gm.allPage = Pages;
        pause.AddComponent<PausePageController>();
        Picture(pause, "PausePanel");
        // Page buttons are world Solids with colliders, not UI Buttons, so the host taps them
        // through Touchable; names such as Replay_Button repeat across pages, and tap takes the
        // first enabled one found.
        Solid("Resume_Button", pause.transform, -4f, 6f, "ResumeButton");
        Solid("Replay_Button", pause.transform, 0f, 6f, "ReplayButton");
        Solid("MainMenuButton", pause.transform, 4f, 6f, "MainMenuButton");

        failed.AddComponent<LevelFailedPageController>();
        Picture(failed, "LevelFailedPanel");
        Solid("Replay_Button", failed.transform, -2f, 6f, "ReplayButton");
        Solid("Menu_Button", failed.transform, 2f, 6f, "MenuButton");

        WinPageController winner = win.AddComponent<WinPageController>();
        Picture(win, "WinPanel");
        winner.blankStar = Art("BlankStar");
        winner.fullStar = Art("FullStar");
        winner.allStar = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Three stars 2 apart at x -2, 0 and 2, y 9.
            winner.allStar[i] = Make("WinStar" + (i + 1), win.transform, -2f + 2f * i, 9f);
            Picture(winner.allStar[i], "BlankStar");
        }
        winner.earnedCoin = WorldLabel("EarnedCoinText", win.transform, 0f, 8f);
        winner.totalCoin = WorldLabel("TotalCoinText", win.transform, 0f, 7.5f);
        Solid("Replay_Button", win.transform, -4f, 6f, "ReplayButton");
        Solid("Menu_Button", win.transform, 0f, 6f, "MenuButton");
        Solid("Next_Button", win.transform, 4f, 6f, "NextButton");

        congratulation.AddComponent<CongratulationController>();
        Picture(congratulation, "CongratulationPanel");
        Solid("PlayAgainButton", congratulation.transform, 0f, 6f, "PlayAgainButton");
    }

    /// <summary>
    /// Prefabs sit under an inactive holder, so only their clones wake.
    /// </summary>
    void BuildPrefabs(GameManager gm, LevelManager levels, Transform prefabs)
    {
        var names = (Item.ItemName[])Enum.GetValues(typeof(Item.ItemName));
        var levelItems = new GameObject[10][];
        for (int level = 0; level < 10; level++)
        {
            levelItems[level] = new GameObject[3];
            for (int j = 0; j < 3; j++)
            {
                // Indexes skip the enum's first value and cycle through the rest: with five
                // values, level 0 item 0 gets index 1, and level 1 item 1 gets (4 % 4) + 1 = 1
                // again. An enum with a single value makes this divide by zero.
                Item.ItemName itemName = names[(level * 3 + j) % (names.Length - 1) + 1];
                // Words split on underscores get a capital first letter and the rest in lower
                // case, so ORANGE_JUICE becomes OrangeJuice; the title names both the object and
                // its sprite. An empty word, from a doubled or edge underscore, makes w[0] throw.
                string title = string.Concat(Array.ConvertAll(itemName.ToString().Split('_'), w => w[0] + w.Substring(1).ToLowerInvariant()));
                // Every level gets its own prefab objects, thirty in all, even where item names
                // repeat.
                GameObject item = Solid(title, prefabs, 0f, 0f, title);
                Item it = item.AddComponent<Item>();
                it.itemname = itemName;
                it.priceText = WorldLabel("PriceLabel", item.transform, 0f, 0.8f);
                item.AddComponent<MoveItem>();
                levelItems[level][j] = item;
            }
        }
        levels.level1_item = levelItems[0];
        levels.level2_item = levelItems[1];
        levels.level3_item = levelItems[2];
        levels.level4_item = levelItems[3];
        levels.level5_item = levelItems[4];
        levels.level6_item = levelItems[5];
        levels.level7_item = levelItems[6];
        levels.level8_item = levelItems[7];
        levels.level9_item = levelItems[8];
        levels.level10_item = levelItems[9];

        levels.character = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Four customers, Character1 to Character4, each with its own mood sprites.
            levels.character[i] = Character("Character" + (i + 1), prefabs);
        }

        gm.particleEffect = Make("ParticleEffect", prefabs);
        gm.particleEffect.AddComponent<ParticleSystem>();
        gm.particleEffect.AddComponent<ParticleEffect>();
    }

    GameObject Character(string name, Transform prefabs)
    {
        GameObject go = Make(name, prefabs);
        Picture(go, name + "Calm");
        ControlCharacterPatience patience = go.AddComponent<ControlCharacterPatience>();
        // Patience control starts disabled on the prefab.
        patience.enabled = false;
        patience.patienceArrow = Make("PatienceArrow", go.transform, -1.6f, -0.6f);
        Picture(patience.patienceArrow, "PatienceArrow");
        string[] moods = { "Calm", "Waiting", "Angry", "CalmPaying", "WaitingPaying", "AngryPaying" };
        // Sprites follow the moods order, so index 2 is name + Angry, such as Character1Angry, and
        // the paying variants sit at 3 to 5.
        patience.characterSprite = Array.ConvertAll(moods, mood => Art(name + mood));
        patience.posSprite = new[] { Art("PosIdle"), Art("PosCash") };
        patience.itemComeDelayTime = 1f;
        patience.characterComeDelayTime = 2f;

        // The payment objects all start hidden at the same spot beside the customer.
        patience.rupees = Solid("Rupees", go.transform, 1.2f, 0.6f, "Notes", false);
        MoveRupees notes = patience.rupees.AddComponent<MoveRupees>();
        notes.controlCharacter = patience;
        notes.rupeesSprite = new[] { Art("Notes"), Art("NotesHeld") };
        patience.creditCard = Solid("CreditCard", go.transform, 1.2f, 0.6f, "CreditCard", false);
        patience.creditCard.AddComponent<MoveCreditCard>();
        patience.nfcCard = Solid("ContactlessCard", go.transform, 1.2f, 0.6f, "ContactlessCard", false);
        patience.nfcCard.AddComponent<NfcClick>();
        patience.nfcRupees = Make("ContactlessPayment", go.transform, 1.2f, 0.6f, false);
        Picture(patience.nfcRupees, "ContactlessPaid");
        patience.nfcRupees.AddComponent<NfcRupeesTransactionCompleted>();
        // The two transaction sets differ only in the second entry: the credit card, or the
        // contactless card in transactionItemLevel8.
        patience.transactionItem = new[] { patience.rupees, patience.creditCard };
        patience.transactionItemLevel8 = new[] { patience.rupees, patience.nfcCard };
        return go;
    }
}
