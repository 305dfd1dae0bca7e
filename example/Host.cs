// The host's loop: reads the player's typed commands and turns them into frames of input, at 60
// frames a second of game time. Standard output is the player's screen; the engine's log goes to
// standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Host
{
    /// <summary>
    /// Game time per frame; wait divides by it, so "wait 1" runs 60 frames, "wait 0.01" rounds 0.6
    /// up to 1 frame, and a negative time runs none.
    /// </summary>
    const float FrameSeconds = 1f / 60f;
    readonly Scene scene;

    /// <summary>
    /// Set by the engine's quitting event; once true, no further frames run and Run returns false.
    /// </summary>
    public bool Quit { get; private set; }

    public Host(int seed)
    {
        // Subscribed before the scene is built, so a quit raised while building or in the first
        // frame is already recorded.
        Application.quitting += OnQuit;
        scene = new Scene(seed);
        Frame();
    }

    void OnQuit()
    {
        Quit = true;
    }

    public static void Main(string[] args)
    {
        // int.Parse throws on an argument that isn't a whole number; without an argument the seed
        // is the tick count, so only a given seed replays the same random draws.
        var host = new Host(args.Length > 0 ? int.Parse(args[0]) : Environment.TickCount);
        Console.WriteLine("Checkout counter. Commands: tap NAME, drag NAME TARGET, wait SECONDS, key escape, show, quit.");
        string line;
        // Quit is checked before reading, so no line is consumed after a quit; end of input or Run
        // returning false also stops the loop.
        while (!host.Quit && (line = Console.ReadLine()) != null && host.Run(line))
        {
        }
        Application.quitting -= host.OnQuit;
    }

    void Frame(int count = 1)
    {
        // A quit raised in one frame cancels the rest of a long wait.
        for (int i = 0; i < count && !Quit; i++)
        {
            PlayerLoop.RunFrame(FrameSeconds);
        }
    }

    /// <summary>
    /// Runs one typed command; false when the player quits.
    /// </summary>
    public bool Run(string line)
    {
        // Extra spaces are harmless, but since names are split on spaces, an object whose name
        // holds a space, such as the camera, can't be named in a command.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        switch (words[0])
        {
            case "tap" when words.Length == 2:
                Tap(words[1]);
                break;
            case "drag" when words.Length == 3:
                Drag(words[1], words[2]);
                break;
            // Invariant culture: a point is the decimal sign whatever the machine's locale.
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Frame((int)Math.Round(seconds / FrameSeconds));
                break;
            case "key" when words.Length == 2 && words[1] == "escape":
                // Escape is held for exactly one frame at the current pointer position, then
                // cleared.
                Input.SetState(Input.mousePosition, false, KeyCode.Escape);
                Frame();
                Input.SetState(Input.mousePosition, false);
                break;
            case "show":
                Show(Console.Out);
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: tap NAME, drag NAME TARGET, wait SECONDS, key escape, show, quit");
                break;
        }
        return !Quit;
    }

    static Button UiButton(string name)
    {
        // Names are not unique, so the find order decides between duplicates; null when none
        // matches.
        return Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name);
    }

    static Collider2D Touchable(string name)
    {
        return Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => c.enabled && c.name == name);
    }

    void Tap(string name)
    {
        Button button = UiButton(name);
        Collider2D target = Touchable(name);
        // A UI button wins over a collider of the same name; an interactable one is clicked by
        // invoking its listeners directly, not through the pointer.
        if (button != null && button.interactable)
        {
            button.onClick.Invoke();
            Frame();
        }
        else if (target != null)
        {
            // Two frames: pointer down over the collider's world position, then released there.
            Press(target.transform.position, true);
            Press(target.transform.position, false);
        }
        else
        {
            Console.WriteLine(button != null ? name + " is not interactable" : "nothing to tap named " + name);
        }
    }

    void Press(Vector3 at, bool held)
    {
        Input.SetState(at, held);
        Frame();
    }

    /// <summary>
    /// Presses on the object, moves over ten frames to the target's position and releases there.
    /// </summary>
    void Drag(string name, string targetName)
    {
        Collider2D item = Touchable(name);
        GameObject target = GameObject.Find(targetName);
        if (item == null || target == null)
        {
            Console.WriteLine("nothing to drag named " + (item == null ? name : targetName));
            return;
        }
        Vector3 from = item.transform.position;
        Vector3 to = target.transform.position;
        // Twelve frames: pressed at the start, pressed at each tenth of the way (from x 0 to x 10
        // gives x = 1, 2, ..., 10), then released on the target.
        Press(from, true);
        for (int i = 1; i <= 10; i++)
        {
            Press(Vector3.Lerp(from, to, i / 10f), true);
        }
        Press(to, false);
    }

    /// <summary>
    /// What the player sees: the active screens and pages, texts, the sprite of each image, the
    /// buttons that can't be pressed and the objects that can be tapped or dragged.
    /// </summary>
    public void Show(TextWriter output)
    {
        var screens = scene.Canvas.Cast<Transform>().Select(t => t.gameObject).Concat(scene.Pages).Where(g => g.activeInHierarchy);
        output.WriteLine("screens: " + string.Join(", ", screens.Select(g => g.name)));
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            output.WriteLine(text.name + ": " + text.text);
        }
        foreach (TextMesh text in Object.FindObjectsOfType<TextMesh>())
        {
            output.WriteLine(text.name + ": " + text.text);
        }
        foreach (Image image in Object.FindObjectsOfType<Image>())
        {
            bool button = image.GetComponent<Button>() != null;
            // Each UI button's image starts with a sprite named after the button, so a button
            // image is listed only once some script has swapped its sprite; plain images are
            // always listed with their place.
            if (!button || image.overrideSprite.name != image.name)
            {
                output.WriteLine(image.name + ": <" + image.overrideSprite.name + ">" + (button ? "" : Place(image.transform.localPosition)));
            }
        }
        foreach (SpriteRenderer sprite in Object.FindObjectsOfType<SpriteRenderer>().Where(s => s.enabled))
        {
            output.WriteLine(sprite.name + ": <" + sprite.sprite.name + ">" + Place(sprite.transform.position));
        }
        IEnumerable<Button> buttons = Object.FindObjectsOfType<Button>();
        output.WriteLine("not interactable: " + string.Join(", ", buttons.Where(b => !b.interactable).Select(b => b.name)));
        output.WriteLine("buttons: " + string.Join(", ", buttons.Where(b => b.interactable).Select(b => b.name + Place(b.transform.localPosition))));
        output.WriteLine("objects: " + string.Join(", ", Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).Select(c => c.name + Place(c.transform.position))));
    }

    static string Place(Vector3 at)
    {
        // Vector3's == is approximate, so an offset of 1e-6 (squared 1e-12, under 1e-10) still
        // prints nothing, while Key1 prints " at (-156.00, 68.00, 0.00)".
        return at == new Vector3(0f, 0f, 0f) ? "" : " at " + at;
    }
}
