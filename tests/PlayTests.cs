// Customers, pricing, scanning, bagging, payment, the result and the world pages.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// World position, compared with the exact spots the game moves objects to.
    /// </summary>
    static Vector3 Place(GameObject go)
    {
        return go.transform.position;
    }

    [Fact]
    public void CustomerWalksInGreetsGetsAnItemAndGrowsImpatient()
    {
        using var game = new Game();
        // One second into play, the customer is still walking in from the left, between x -17 and
        // -1.
        game.Do("tap PlayButton", "tap LevelButton_1", "tap TargetPlayButton", "wait 1");
        GameObject customer = GameManager.instance.storeCharacterGameobj;
        Assert.InRange(Place(customer).x, -17f, -1f);
        // By 3.5 seconds the customer has greeted, stands at its counter spot, and its item sits
        // at the item spot.
        Assert.Contains("Hello", game.Do("wait 2.5"));
        Assert.True(Place(customer) == new Vector3(-0.35f, -0.47f, 0f));
        Assert.True(Place(GameManager.instance.storeItemGameObj) == new Vector3(-1.93f, -2.67f, 0f));
        Assert.EndsWith("Calm", game.Sprite(customer.name));

        // The patience arrow climbs with time. After 25 more seconds the sprite ends in Waiting
        // instead of Calm.
        float arrow = Game.Customer.patienceArrow.transform.localPosition.y;
        game.Do("wait 25");
        Assert.True(Game.Customer.patienceArrow.transform.localPosition.y > arrow);
        Assert.EndsWith("Waiting", game.Sprite(customer.name));
    }

    [Fact]
    public void CalculatorHandLeadsThroughThePriceAndPlusAddsItToTheBill()
    {
        using var game = new Game();
        game.Start(1);
        GameObject item = GameManager.instance.storeItemGameObj;
        // The price label ends in "$", which is trimmed. Each character maps to Key plus the
        // digit, or to KeyPoint for a decimal point, and KeyPlus comes last.
        string price = item.GetComponent<Item>().priceText.text.TrimEnd('$');
        Transform hand = Calculator.instance.hand.transform;
        foreach (string key in price.Select(c => c == '.' ? "KeyPoint" : "Key" + c).Append("KeyPlus"))
        {
            Vector3 at = GameObject.Find(key).transform.localPosition;
            // Before each tap, the hand sits at the expected key's x and 35 units below its y. The
            // item's collider stays off during entry, so the item cannot be dragged yet.
            Assert.Equal(at.x, hand.localPosition.x);
            Assert.Equal(at.y - 35f, hand.localPosition.y);
            Assert.False(item.GetComponent<Collider2D>().enabled);
            game.Do("tap " + key);
        }
        // After KeyPlus, the calculator shows "Bill:" plus the price and the till shows the price
        // with "$". The item can now be dragged, and the hand is hidden.
        Assert.Equal("Bill:" + price, game.Text("CalculatorBill"));
        Assert.Equal(price + "$", game.Text("PosBill"));
        Assert.True(item.GetComponent<Collider2D>().enabled);
        Assert.False(Calculator.instance.hand.activeSelf);
    }

    [Fact]
    public void CalculatorWrongKeyLocksTheKeysUntilClearStartsTheSequenceOver()
    {
        using var game = new Game();
        game.Start(1);
        string price = GameManager.instance.storeItemGameObj.GetComponent<Item>().priceText.text.TrimEnd('$');
        // The wrong key is 9, unless the price starts with 9; then it is 1.
        game.Do("tap Key" + (price[0] == '9' ? '1' : '9'));
        Assert.Equal("Wrong Amount Entered", game.Text("CalculatorDisplay"));
        Assert.True(Calculator.instance.hand.transform.localPosition == new Vector3(-31f, -210f, 15f));
        // After a wrong key, the right digit is refused as not interactable, and KeyClear stays
        // usable.
        Assert.Contains("Key" + price[0] + " is not interactable", game.Do("tap Key" + price[0]));
        Assert.True(Game.Button("KeyClear").interactable);

        // Clear resets the display to 0 and unlocks the keys, so Serve can run the whole sequence
        // again.
        game.Do("tap KeyClear");
        Assert.Equal("0", game.Text("CalculatorDisplay"));
        Assert.True(Game.Button("Key" + price[0]).interactable);
        game.Serve();
        Assert.Equal("Bill:" + price, game.Text("CalculatorBill"));
    }

    [Fact]
    public void CalculatorOtherKeysDoTheirArithmetic()
    {
        using var game = new Game();
        game.Start(1);
        string price = GameManager.instance.storeItemGameObj.GetComponent<Item>().priceText.text.TrimEnd('$');
        // KeySign negates the typed digit.
        game.Do("tap Key" + price[0], "tap KeySign");
        Assert.Equal("-" + price[0], game.Text("CalculatorDisplay"));
        // Memory keeps the negative value through a sign flip, and recall brings it back.
        game.Do("tap KeyMemorySave", "tap KeySign", "tap KeyMemoryRecall");
        Assert.Equal("-" + price[0], game.Text("CalculatorDisplay"));
        // After memory clear, recall shows 0.
        game.Do("tap KeyMemoryClear", "tap KeyMemoryRecall");
        Assert.Equal("0", game.Text("CalculatorDisplay"));
        game.Do("tap KeyClear");
        // Minus then Equals with no second number shows the value negated. For a price of 7,
        // tapping 7, minus, equals shows -7.
        game.Do(price.Select(c => "tap Key" + c).Append("tap KeyMinus").Append("tap KeyEquals").ToArray());
        Assert.Equal("-" + price, game.Text("CalculatorDisplay"));
    }

    [Fact]
    public void ScanningRingsTheItemUpOnceAndFlashesTheRedLight()
    {
        // Saving level 2 unlocks level 3, which scans with the barcode. The price label is the
        // item's price plus "$".
        using var game = new Game(() => PlayerPrefs.SetInt("Level", 2));
        game.Start(3);
        GameObject item = GameManager.instance.storeItemGameObj;
        string label = item.GetComponent<Item>().priceText.text;
        Assert.Equal(label, item.GetComponent<Item>().price + "$");
        // A scan plays the hand animation, copies the label to the till and lights the red light
        // for under 0.3 seconds. The item then returns to its counter spot.
        Assert.Contains("animation: HandBarCodeBagLerping", game.Do("drag " + item.name + " Barcode"));
        Assert.Equal(label, game.Text("PosBill"));
        Assert.True(GameManager.instance.barcodeRedLight.activeSelf);
        game.Do("wait 0.3");
        Assert.False(GameManager.instance.barcodeRedLight.activeSelf);
        Assert.True(Place(item) == new Vector3(-1.93f, -2.67f, 0f));

        // A second scan leaves the till bill unchanged, so each item is rung up once.
        game.Do("drag " + item.name + " Barcode");
        Assert.Equal(label, game.Text("PosBill"));
    }

    [Fact]
    public void BaggingRemovesTheItemBringsTheNextAndAfterTheLastTheCustomerShowsThePayment()
    {
        using var game = new Game();
        game.Start(1);
        GameObject first = GameManager.instance.storeItemGameObj;
        string price = first.GetComponent<Item>().priceText.text.TrimEnd('$');
        // The item is priced, then dropped in the bag after 0.5 seconds. This plays ItemInBag and
        // destroys the item; the next item arrives and the notes stay hidden.
        game.Do(price.Select(c => "tap Key" + c).Append("tap KeyPlus").Append("wait 0.5").ToArray());
        Assert.Contains("sound: ItemInBag", game.Do("drag " + first.name + " Bag", "wait 1.5"));
        Assert.True(first == null);
        Assert.True(GameManager.instance.storeItemGameObj != null);
        Assert.False(Game.Customer.rupees.activeSelf);

        // Level 1's customer brings three items. After the last one is bagged, the counter is
        // empty, the notes show, the till turns to cash and the sprite ends in CalmPaying.
        game.Serve();
        game.Serve();
        Assert.True(GameManager.instance.storeItemGameObj == null);
        Assert.True(Game.Customer.rupees.activeSelf);
        Assert.Equal("PosCash", game.Sprite("Pos"));
        Assert.EndsWith("CalmPaying", game.Sprite(Game.Customer.name));
    }

    [Fact]
    public void NotesInTheDrawerSendTheCustomerOffWithTheBag()
    {
        using var game = new Game();
        game.Start(1);
        game.ServeAll();
        GameObject customer = GameManager.instance.storeCharacterGameobj;
        // Notes in the drawer hide their renderer and set the till back to idle. The customer
        // walks off to the right and is gone after 3 seconds, and the bag ends at x 18.
        game.Do("drag Rupees CoinDrawer");
        Assert.False(Game.Customer.rupees.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("PosIdle", game.Sprite("Pos"));
        game.Do("wait 1.5");
        Assert.InRange(Place(customer).x, 0f, 17.9f);
        game.Do("wait 1.5");
        Assert.True(customer == null);
        Assert.True(Place(GameManager.instance.bag) == new Vector3(18f, -2.5f, 0f));
    }

    [Fact]
    public void CardGoesToTheMachineAndTheBillTypedOnTheKeypadPays()
    {
        // Seed 5 gives a card-paying customer on level 3.
        using var game = new Game(() => PlayerPrefs.SetInt("Level", 2), 5);
        game.Start(3);
        game.ServeAll();
        Assert.True(Game.Customer.creditCard.activeSelf);
        // The card moves from the customer to the machine. Tapping it opens the keypad machine
        // after 0.5 seconds.
        game.Do("drag CreditCard CreditCardMachine");
        Assert.False(Game.Customer.creditCard.activeSelf);
        Assert.True(GameManager.instance.creditCard.activeSelf);
        game.Do("tap CardInMachine", "wait 0.5");
        Assert.False(GameManager.instance.creditCard.activeSelf);
        Assert.True(GameManager.instance.creditCardMachine.activeSelf);

        // A wrong amount shows "Wrong Amount". After 0.6 seconds the keypad takes digits again,
        // and PadDel on a single digit leaves 0.
        game.Do("tap Pad1", "tap PadOK");
        Assert.Equal("Wrong Amount", game.Text("CardKeypadDisplay"));
        game.Do("wait 0.6", "tap Pad7");
        Assert.Equal("7", game.Text("CardKeypadDisplay"));
        game.Do("tap PadDel");
        Assert.Equal("0", game.Text("CardKeypadDisplay"));

        GameObject customer = GameManager.instance.storeCharacterGameobj;
        string bill = GameManager.instance.billAmountPos.text.TrimEnd('$');
        // Typing the bill and OK closes the machine. By 2.5 seconds the customer is gone, 15 coins
        // are earned and the bags drop from 4 to 3.
        game.Do(bill.Select(c => c == '.' ? "tap PadPoint" : "tap Pad" + c).Append("tap PadOK").Append("wait 2.5").ToArray());
        Assert.False(GameManager.instance.creditCardMachine.activeSelf);
        Assert.True(customer == null);
        Assert.Equal("15", game.Text("CoinText"));
        Assert.Equal("3", game.Text("GameplayBagsText"));
    }

    [Fact]
    public void ContactlessTapCompletesThePayment()
    {
        using var game = new Game(() =>
        {
            // Level 8 saved unlocks level 9. 10 bags pass its bag check, and seed 6 gives a
            // contactless customer.
            PlayerPrefs.SetInt("Level", 8);
            PlayerPrefs.SetInt("Bag", 10);
        }, 6);
        game.Start(9);
        game.ServeAll();
        Assert.True(Game.Customer.nfcCard.activeSelf);
        GameObject customer = GameManager.instance.storeCharacterGameobj;
        game.Do("tap ContactlessCard");
        // The tap shows the contactless notes. By 2.6 seconds the customer is gone, one bag is
        // used and 15 coins are saved.
        Assert.True(Game.Customer.nfcRupees.activeSelf);
        game.Do("wait 2.6");
        Assert.True(customer == null);
        Assert.Equal(15, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(9, PlayerPrefs.GetInt("Bag"));
        Assert.Equal("2", game.Text("CustomerCountText"));
    }

    [Fact]
    public void PaymentPaysCoinsUsesABagBringsTheNextCustomerAndTheLastWinsTheLevel()
    {
        // Level 1 saved unlocks level 2.
        using var game = new Game(() => PlayerPrefs.SetInt("Level", 1));
        game.Start(2);
        GameObject first = GameManager.instance.storeCharacterGameobj;
        game.ServeAll();
        game.Pay();
        game.Do("wait 0.5");
        // One payment earns 15 coins and uses one of the 4 bags. The next customer arrives while
        // the count advances to 2.
        Assert.Equal("15", game.Text("CoinText"));
        Assert.Equal("3", game.Text("GameplayBagsText"));
        Assert.Equal("2", game.Text("CustomerCountText"));
        Assert.True(first == null);
        Assert.True(GameManager.instance.storeCharacterGameobj != null);

        // The wait lets the next customer's first item arrive before PlayLevel serves it, as
        // Game.Start does.
        game.Do("wait 3.5");
        game.PlayLevel();
        Assert.Equal("GamePlay, WinPage", game.Screens());
        // Two customers at 15 each earn 30, and the total is also 30 from the 0 saved. The save
        // now holds level 2, a best of 30 for it, and 2 bags.
        Assert.Equal("30", game.Text("EarnedCoinText"));
        Assert.Equal("30", game.Text("TotalCoinText"));
        Assert.Equal("FullStar", game.Sprite("WinStar3"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal(30, PlayerPrefs.GetInt("LevelButton_2"));
        Assert.Equal(2, PlayerPrefs.GetInt("Bag"));
    }

    [Fact]
    public void CoinsAndStarsFollowThePatienceAtPayment()
    {
        // Each band waits in half-second steps until the arrow rises above its threshold, for at
        // most 100 steps. With -1, the loop ends as soon as the arrow is above -1. Above 0.3 the
        // pay drops to 10 coins and two stars; above 0.8, to 5 coins and one star.
        float[] after = { -1f, 0.3f, 0.8f };
        string[] coins = { "15", "10", "5" };
        for (int band = 0; band < 3; band++)
        {
            // The Game is disposed at the end of each pass, so each band starts on fresh saved
            // data.
            using var game = new Game();
            game.Start(1);
            game.ServeAll();
            for (int i = 0; i < 100 && Game.Customer.patienceArrow.transform.localPosition.y <= after[band]; i++)
            {
                game.Do("wait 0.5");
            }
            game.Pay();
            Assert.Equal(coins[band], game.Text("EarnedCoinText"));
            Assert.Equal(3 - band, new[] { "WinStar1", "WinStar2", "WinStar3" }.Count(s => game.Sprite(s) == "FullStar"));
        }
    }

    [Fact]
    public void ProgressAndBestCoinsAreSavedOnlyWhenBeaten()
    {
        // Saved progress is ahead of this run. Winning level 1 again neither lowers Level 3 nor
        // replaces the best of 20.
        using var game = new Game(() =>
        {
            PlayerPrefs.SetInt("Level", 3);
            PlayerPrefs.SetInt("LevelButton_1", 20);
        });
        game.Start(1);
        game.PlayLevel();
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Assert.Equal(20, PlayerPrefs.GetInt("LevelButton_1"));
    }

    [Fact]
    public void WinPageReplaysOpensTheMenuOrGoesToTheNextLevel()
    {
        using var game = new Game();
        game.Start(1);
        game.PlayLevel();
        // Replay returns to the target page of the same level.
        game.Do("tap Replay_Button");
        Assert.Equal("TargetPage", game.Screens());
        Assert.Equal("1", game.Text("LevelText"));

        game.Do("tap TargetPlayButton", "wait 3.5");
        game.PlayLevel();
        // Menu opens the level selection with level 2 now unlocked.
        game.Do("tap Menu_Button");
        Assert.Equal("LevelSelectionPage", game.Screens());
        Assert.True(Game.Button("LevelButton_2").interactable);

        game.Do("tap LevelButton_1", "tap TargetPlayButton", "wait 3.5");
        game.PlayLevel();
        // Next goes to level 2's target page, and the pause button is usable again.
        game.Do("tap Next_Button");
        Assert.Equal("TargetPage", game.Screens());
        Assert.Equal("2", game.Text("LevelText"));
        Assert.True(GameManager.instance.gameplayPagePauseButton.GetComponent<Button>().interactable);
    }

    [Fact]
    public void NextAfterTheLastLevelCongratulatesAndPlayAgainReturnsToTheMenu()
    {
        using var game = new Game(() =>
        {
            PlayerPrefs.SetInt("Level", 9);
            PlayerPrefs.SetInt("Bag", 10);
        });
        // Winning level 10 and tapping Next shows the congratulation page over gameplay. PlayAgain
        // goes back to the main menu.
        game.Start(10);
        game.PlayLevel();
        game.Do("tap Next_Button");
        Assert.Equal("GamePlay, CongratulationPage", game.Screens());
        game.Do("tap PlayAgainButton");
        Assert.Equal("MainMenuPage", game.Screens());
    }

    [Fact]
    public void FullPatienceSendsTheCustomerOffStopsTheGameAndFailsTheLevel()
    {
        using var game = new Game();
        game.Start(1);
        GameObject item = GameManager.instance.storeItemGameObj;
        // After 45 seconds unserved, patience runs out. The level fails, time stops at scale 0 and
        // the item is destroyed.
        game.Do("wait 45");
        Assert.Equal("GamePlay, LevelFailedPage", game.Screens());
        Assert.Equal(0f, Time.timeScale);
        Assert.True(item == null);
        // The customer halts mid-walk, since x does not change over 2 more seconds. Coins and bags
        // are untouched, and pause is disabled.
        float x = Place(GameManager.instance.storeCharacterGameobj).x;
        Assert.InRange(x, 0f, 17.9f);
        game.Do("wait 2");
        Assert.Equal(x, Place(GameManager.instance.storeCharacterGameobj).x);
        Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(4, PlayerPrefs.GetInt("Bag"));
        Assert.False(Game.Button("PauseButton").interactable);

        // Replay from the fail page restores time scale 1.
        game.Do("tap Replay_Button");
        Assert.Equal("TargetPage", game.Screens());
        Assert.Equal(1f, Time.timeScale);
        // 49 seconds lets the new start fail again. Menu then goes to the level selection and
        // removes the customer.
        game.Do("tap TargetPlayButton", "wait 49", "tap Menu_Button");
        Assert.Equal("LevelSelectionPage", game.Screens());
        Assert.True(GameManager.instance.storeCharacterGameobj == null);
    }

    [Fact]
    public void PauseStopsTheGameUntilResumeAndOffersReplayAndMainMenu()
    {
        using var game = new Game();
        game.Start(1);
        game.Do("tap PauseButton");
        Assert.Equal("GamePlay, PausePage", game.Screens());
        float arrow = Game.Customer.patienceArrow.transform.localPosition.y;
        // While paused, the arrow does not move. After Resume it climbs again.
        game.Do("wait 5");
        Assert.Equal(arrow, Game.Customer.patienceArrow.transform.localPosition.y);
        game.Do("tap Resume_Button", "wait 1");
        Assert.Equal("GamePlay", game.Screens());
        Assert.True(Game.Customer.patienceArrow.transform.localPosition.y > arrow);

        // Both Replay and MainMenuButton on the pause page leave it, and time is back at scale 1.
        game.Do("tap PauseButton", "tap Replay_Button");
        Assert.Equal("TargetPage", game.Screens());
        game.Do("tap TargetPlayButton", "wait 3.5", "tap PauseButton", "tap MainMenuButton");
        Assert.Equal("LevelSelectionPage", game.Screens());
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void EffectsAnimateTheBeltAndButtonLayerTheLabelsAndClearTheParticles()
    {
        using var game = new Game();
        // The play button's scale animates on the main menu.
        Vector3 scale = GameObject.Find("PlayButton").transform.localScale;
        game.Do("wait 0.5");
        Assert.False(GameObject.Find("PlayButton").transform.localScale == scale);

        game.Start(1);
        var shown = new List<string>();
        // The belt sprite is sampled every 0.1 seconds for 2.5 seconds, and a sample is kept only
        // when it changes. The kept list shows the cycle 1, 2, 3, 1.
        for (int i = 0; i < 25; i++)
        {
            game.Do("wait 0.1");
            if (shown.Count == 0 || shown[^1] != game.Sprite("ConveyorBelt"))
            {
                shown.Add(game.Sprite("ConveyorBelt"));
            }
        }
        Assert.Contains("ConveyorBelt1, ConveyorBelt2, ConveyorBelt3, ConveyorBelt1", string.Join(", ", shown));
        // The till's bill label draws on the Labels sorting layer at order 5.
        Assert.Equal("Labels", GameManager.instance.billAmountPos.GetComponent<MeshRenderer>().sortingLayerName);
        Assert.Equal(5, GameManager.instance.billAmountPos.GetComponent<MeshRenderer>().sortingOrder);

        game.PlayLevel();
        // After the win, a store particle effect exists, and it is gone 10.1 seconds later.
        Assert.True(GameManager.instance.storeParticleEffect != null);
        game.Do("wait 10.1");
        Assert.True(GameManager.instance.storeParticleEffect == null);
    }
}
