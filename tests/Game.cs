// Test helper: a fresh scene and fresh saved data for each test, played with the host's typed
// commands; what the host prints is kept for the test to read.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
    readonly string prefs = Path.GetTempFileName();
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    public Host Host;

    /// <summary>
    /// saved runs before the start, on the fresh saved data.
    /// </summary>
    public Game(Action saved = null, int seed = 1)
    {
        File.Delete(prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Console.SetOut(output);
        Console.SetError(output);
        saved?.Invoke();
        Host = new Host(seed);
    }

    /// <summary>
    /// A restart of the game on the same saved data.
    /// </summary>
    public void Restart()
    {
        Host = new Host(1);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    public string Do(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Host.Run(command);
        }
        return output.ToString().Substring(start);
    }

    public string Text(string name)
    {
        return Object.FindObjectsOfType<Text>().FirstOrDefault(t => t.name == name)?.text
            ?? Object.FindObjectsOfType<TextMesh>().FirstOrDefault(t => t.name == name)?.text;
    }

    /// <summary>
    /// Everything printed since the start.
    /// </summary>
    public string Printed
    {
        get { return output.ToString(); }
    }

    /// <summary>
    /// The picture an image or a sprite shows.
    /// </summary>
    public string Sprite(string name)
    {
        return Object.FindObjectsOfType<Image>().FirstOrDefault(i => i.name == name)?.overrideSprite.name
            ?? Object.FindObjectsOfType<SpriteRenderer>().First(r => r.name == name).sprite.name;
    }

    public static Button Button(string name)
    {
        return Object.FindObjectsOfType<Button>().First(b => b.name == name);
    }

    public string Screens()
    {
        return Do("show").Split('\n')[0].Substring("screens: ".Length);
    }

    public static ControlCharacterPatience Customer
    {
        get { return GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>(); }
    }

    /// <summary>
    /// Starts the level from the level selection and waits for the first item to arrive.
    /// </summary>
    public void Start(int level)
    {
        Do("tap PlayButton", "tap LevelButton_" + level, "tap TargetPlayButton", "wait 3.5");
    }

    /// <summary>
    /// Prices the item as the calculator's hand shows, or scans it, then bags it.
    /// </summary>
    public void Serve()
    {
        GameObject item = GameManager.instance.storeItemGameObj;
        if (GameManager.instance.calculator.activeInHierarchy)
        {
            string price = item.GetComponent<Item>().priceText.text.TrimEnd('$');
            Do(price.Select(c => c == '.' ? "tap KeyPoint" : "tap Key" + c).Append("tap KeyPlus").ToArray());
        }
        else
        {
            Do("drag " + item.name + " Barcode");
        }
        Do("wait 0.5", "drag " + item.name + " Bag", "wait 1.5");
    }

    /// <summary>
    /// Pays the way the customer shows: notes to the drawer, card to the machine and the bill on its
    /// keypad, or a tap on the contactless card.
    /// </summary>
    public string Pay()
    {
        ControlCharacterPatience customer = Customer;
        if (customer.rupees.activeSelf)
        {
            return Do("drag Rupees CoinDrawer", "wait 3");
        }
        if (customer.nfcCard.activeSelf)
        {
            return Do("tap ContactlessCard", "wait 3");
        }
        Do("drag CreditCard CreditCardMachine", "tap CardInMachine", "wait 0.5");
        string bill = GameManager.instance.billAmountPos.text.TrimEnd('$');
        return Do(bill.Select(c => c == '.' ? "tap PadPoint" : "tap Pad" + c).Append("tap PadOK").Append("wait 3").ToArray());
    }

    /// <summary>
    /// Serves the items of the customer at the counter.
    /// </summary>
    public void ServeAll()
    {
        for (int i = 0; i < 5 && GameManager.instance.storeItemGameObj != null; i++)
        {
            Serve();
        }
    }

    /// <summary>
    /// Serves and takes the payment of every customer of the started level.
    /// </summary>
    public void PlayLevel()
    {
        for (int i = 0; i < 5 && !GameManager.instance.allPage[2].activeSelf; i++)
        {
            ServeAll();
            Pay();
            Do("wait 3.5");
        }
    }
}
