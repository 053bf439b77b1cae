// The start: plays Unity's part for the game's scripts. It builds the Game and End scenes as their
// scene files would hold them, runs frames of 1/60 s, feeds taps and button clicks from standard
// input and prints what the screen shows after each command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player
{
    /// <summary>
    /// Length of every frame the player runs. Wait turns seconds into a count of these, so 0.6 s
    /// gives about 36.0, which rounds to 36 frames.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    /// <summary>
    /// One AudioSource is added to the controller for each name, in this order. Show pairs
    /// sounds[i] with the i-th name when it reports which sounds started. The tests' sound
    /// constants match these positions, so inserting or reordering a name shifts them.
    /// </summary>
    static readonly string[] GameSounds = { "search", "wave", "getItem", "unlock", "unlock2", "doorLock", "move",
        "click", "drawer", "keyChain", "drop", "shelfOpen", "pingpong", "screw", "camera", "dig", "airlock", "noise",
        "water", "gameover", "boot", "closeDoor", "theme", "vacance", "vacanceDark" };
    /// <summary>
    /// The End scene's sounds, paired with its AudioSources by position in the same way.
    /// </summary>
    static readonly string[] EndSounds = { "search", "vacanceEnd", "doorClose" };
    /// <summary>
    /// Turned, in this order, into the controller's item array. Each gets a sprite named after the
    /// item, so the item bar prints the item's name.
    /// </summary>
    static readonly string[] ItemNames = { "CAMERA", "BINO", "STICK", "REDKEY", "BLUEKEY", "BOLT", "CASCADE",
        "BOTTLE", "BOTTLE_OPEN", "CYLINDER", "WRENCH", "SCOOP", "OPENER", "HUNTING" };

    public string scene;
    /// <summary>Set when a script asked for a scene that is not in this code (Info, Tips): the run ends there.</summary>
    public string leftFor;
    public GameController game;
    public EndController end;
    public SpriteRenderer[] layers;
    public SpriteRenderer fade, thankYou, ending, copyRight;
    public Image[] itemImages;
    /// <summary>
    /// Runs parallel to itemImages: entry i-1 belongs to the button "item"+i and supplies the
    /// selection mark that Show prints.
    /// </summary>
    ItemBox[] itemBoxes;
    /// <summary>
    /// Keyed by the name a command uses, as in "click yes". Each entry keeps the Button, whose
    /// active state gates the click, and the handler to call.
    /// </summary>
    readonly Dictionary<string, (Button button, Action click)> buttons = new Dictionary<string, (Button, Action)>();
    AudioSource[] sounds;
    string[] soundNames;
    /// <summary>
    /// Each sound's Play count as of the last Show, so that Show reports only sounds started since
    /// then.
    /// </summary>
    int[] lastPlays;

    public bool ended => leftFor != null;

    /// <summary>Unloads the current scene and loads the named one, then runs its first frame.</summary>
    public void Load(string name)
    {
        // Engine.Clear also drops any pending scene request, so a request made in the old scene
        // can't make the first frame of the new one load again.
        Engine.Clear();
        buttons.Clear();
        game = null;
        end = null;
        // Empty arrays and null renderers let Show run on either scene: End has no layers or item
        // images, and Game has no ending titles.
        layers = new SpriteRenderer[0];
        itemImages = new Image[0];
        fade = thankYou = ending = copyRight = null;
        scene = name;
        if (name == "End")
        {
            BuildEnd();
        }
        else
        {
            BuildGame();
        }
        // Reset after the sounds are rebuilt, since Game has 25 sources and End has 3. It is also
        // reset before the first frame, so sounds started by Awake or Start count as new in the
        // next Show.
        lastPlays = new int[sounds.Length];
        // The first frame runs Awake, Start and one Update. If that frame asks for Game or End,
        // Frame calls Load again from here.
        Frame(null);
    }

    void BuildGame()
    {
        GameObject controller = new GameObject("GameController");
        game = controller.AddComponent<GameController>();
        sounds = GameSounds.Select(s => controller.AddComponent<AudioSource>()).ToArray();
        soundNames = GameSounds;
        game.directionName = "1N";
        game.sceneName = "BLANK";
        game.door1Lock = game.door2Lock = game.bathroomLock = true;
        game.lock1 = game.lock2 = game.lock3 = game.toolBoxLock = true;

        game.currentScene = new GameObject("SceneLayers").AddComponent<SceneLayers>();
        layers = new SpriteRenderer[10];
        for (int i = 0; i < 10; i++)
        {
            // Layer 0 is named baseLayer and layers 1 to 9 are named overLay1 to overLay9, the
            // exact names of the SceneLayers fields. The reflection lookup below depends on that
            // match, and layers[i] lines up with Show's label list.
            string field = i == 0 ? "baseLayer" : "overLay" + i;
            GameObject layer = new GameObject(field);
            layers[i] = layer.AddComponent<SpriteRenderer>();
            typeof(SceneLayers).GetField(field).SetValue(game.currentScene, layer);
        }

        game.fadingMask = new GameObject("FadingMask").AddComponent<Scene>();
        fade = game.fadingMask.gameObject.AddComponent<SpriteRenderer>();
        game.alert = new GameObject("Alert").AddComponent<Scene>();
        game.alert.gameObject.AddComponent<Image>();
        game.leftButton = AddButton("yes", game.OnLeftButtonClicked);
        game.leftButton.gameObject.AddComponent<Image>();
        game.rightButton = AddButton("no", game.OnRightButtonClicked);
        game.rightButton.gameObject.AddComponent<Image>();
        game.turnRightButton = AddButton("right", game.OnTurnRightButtonClicked);
        game.turnLeftButton = AddButton("left", game.OnTurnLeftButtonClicked);
        game.goBackButton = AddButton("back", game.OnGoBackButtonClicked);
        game.informationButton = AddButton("info", game.OnInformationButtonClicked);
        game.tipsButton = AddButton("tips", game.OnTipsButtonClicked);

        itemImages = new Image[7];
        itemBoxes = new ItemBox[7];
        for (int i = 1; i <= 7; i++)
        {
            // Binds to the handlers named OnItemBox1Clicked to OnItemBox7Clicked.
            // Delegate.CreateDelegate throws if a name matches no method, and GetField below
            // returns null for a field name that doesn't exist.
            Action click = (Action)Delegate.CreateDelegate(typeof(Action), game, "OnItemBox" + i + "Clicked");
            itemBoxes[i - 1] = AddButton("item" + i, click).gameObject.AddComponent<ItemBox>();
            typeof(GameController).GetField("itemBox" + i).SetValue(game, itemBoxes[i - 1]);
            itemImages[i - 1] = new GameObject("itemBoxImage" + i).AddComponent<Image>();
            typeof(GameController).GetField("itemBoxImage" + i).SetValue(game, itemImages[i - 1]);
        }

        game.item = ItemNames.Select(NewItem).ToArray();
        game.blankItem = NewItem("BLANK");
        game.leftArrow = NewItem("LeftArrow");
        game.rightArrow = NewItem("RightArrow");
        game.ownItem = new Item[12];
    }

    void BuildEnd()
    {
        GameObject controller = new GameObject("EndController");
        end = controller.AddComponent<EndController>();
        sounds = EndSounds.Select(s => controller.AddComponent<AudioSource>()).ToArray();
        soundNames = EndSounds;
        end.thankYou = new GameObject("ThankYou").AddComponent<Scene>();
        thankYou = end.thankYou.gameObject.AddComponent<SpriteRenderer>();
        end.copyRight = new GameObject("CopyRight").AddComponent<Scene>();
        copyRight = end.copyRight.gameObject.AddComponent<SpriteRenderer>();
        copyRight.sprite = new Sprite { name = "ETC/COPYRIGHT" };
        ending = new GameObject("EndScene").AddComponent<SpriteRenderer>();
        end.informationButton = AddButton("info", end.OnInformationButtonClicked);
    }

    Button AddButton(string name, Action click)
    {
        Button button = new GameObject(name).AddComponent<Button>();
        // Assigning by key means a later button with the same name replaces the earlier entry.
        buttons[name] = (button, click);
        return button;
    }

    static Item NewItem(string name) => new Item { itemName = name, itemImageSmall = new Sprite { name = name } };

    /// <summary>One frame, with the mouse released at a point or not; then the scene a script asked for.</summary>
    void Frame(Vector3? tap)
    {
        // A script's SceneManager.LoadScene call only records the name. It is acted on here, after
        // the whole frame, coroutines included, has run.
        Engine.Frame(FrameTime, tap);
        string next = SceneManager.requested;
        if (next == "Game" || next == "End")
        {
            Load(next);
        }
        else if (next != null)
        {
            // Any other name, such as Info or Tips, sets ended. After that, Wait stops and Run
            // returns false.
            leftFor = next;
        }
    }

    /// <summary>
    /// The tap is the mouse released at (x, y) during exactly one frame; GetMouseButtonUp(0) is
    /// false again in the next frame.
    /// </summary>
    public void Tap(float x, float y) => Frame(new Vector3(x, y, 0f));

    /// <summary>A button's click reaches its handler only while the button is active, as in Unity.</summary>
    public void Click(string name)
    {
        // The handler is called directly, outside any frame. One frame then runs either way, so a
        // click on a hidden button still lets 1/60 s pass.
        if (buttons[name].button.gameObject.activeSelf)
        {
            buttons[name].click();
        }
        Frame(null);
    }

    public void Wait(float seconds)
    {
        // Rounds to whole frames: 3.5 s gives 210 frames, and anything under 1/120 s gives none.
        // The loop also stops as soon as a frame leaves for another scene.
        for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !ended; i--)
        {
            Frame(null);
        }
    }

    public void Quit() => Engine.Quit();

    /// <summary>What the screen shows, and the sounds started since the last call.</summary>
    public string Show()
    {
        StringBuilder text = new StringBuilder("[" + scene + "]");
        string[] layerNames = { "base", "ol1", "ol2", "ol3", "ol4", "ol5", "ol6", "ol7", "ol8", "ol9" };
        // On End, layers is empty, so no layer label is printed.
        for (int i = 0; i < layers.Length; i++)
        {
            ShowSprite(text, layerNames[i], layers[i]);
        }
        ShowSprite(text, "fade", fade);
        ShowSprite(text, "thankYou", thankYou);
        ShowSprite(text, "ending", ending);
        ShowSprite(text, "copyRight", copyRight);
        text.Append("\n  buttons:");
        foreach (var b in buttons.Where(b => b.Value.button.gameObject.activeSelf))
        {
            text.Append(" " + b.Key);
        }
        // Items appear only for Game, with boxes numbered 1 to 7. Boxes showing BLANK are left
        // out, and a selected box gets a star, as in " 1=CAMERA*".
        text.Append(itemImages.Length > 0 ? " | items:" : "");
        for (int i = 0; i < itemImages.Length; i++)
        {
            if (itemImages[i].gameObject.activeSelf && itemImages[i].sprite != null && itemImages[i].sprite.name != "BLANK")
            {
                text.Append(" " + (i + 1) + "=" + itemImages[i].sprite.name + (itemBoxes[i].isSelected ? "*" : ""));
            }
        }
        text.Append(" | sounds:");
        for (int i = 0; i < sounds.Length; i++)
        {
            // A sound is named if Play was called since the last Show, even if it has stopped
            // since. Two plays in between still print its name once.
            if (sounds[i].plays > lastPlays[i])
            {
                text.Append(" " + soundNames[i]);
            }
            lastPlays[i] = sounds[i].plays;
        }
        if (ended)
        {
            text.Append("\n  scene asked for: " + leftFor + " (not in this code); the run ends here");
        }
        return text.ToString();
    }

    static void ShowSprite(StringBuilder text, string label, SpriteRenderer renderer)
    {
        // A renderer counts as off screen when it is missing, has no sprite, is inactive or is
        // fully transparent.
        if (renderer == null || renderer.sprite == null || !renderer.gameObject.activeSelf || renderer.material.color.a <= 0f)
        {
            return;
        }
        text.Append(" " + label + "=" + renderer.sprite.name);
        // Partial opacity is added with two decimals in the invariant culture, so an alpha of 0.5
        // prints as "@0.50" on any locale.
        if (renderer.material.color.a < 1f)
        {
            text.Append("@" + renderer.material.color.a.ToString("0.00", CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Runs one command line; false when the run is over.</summary>
    public bool Run(string line)
    {
        // Empty pieces are dropped, so extra spaces between words don't matter, and a blank line
        // does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        switch (words[0])
        {
            case "tap" when words.Length == 3:
                Tap(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            // A click on a name that isn't in buttons falls through to the help line, which lists
            // the current scene's button names.
            case "click" when words.Length == 2 && buttons.ContainsKey(words[1]):
                Click(words[1]);
                break;
            case "wait" when words.Length == 2:
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "quit":
                Quit();
                // quit returns before Show, so nothing is printed for it.
                return false;
            default:
                Console.WriteLine("? commands: tap X Y | click NAME (" + string.Join(" ", buttons.Keys) + ") | wait SECONDS | quit");
                return true;
        }
        Console.WriteLine(Show());
        // The state is printed after each command that ran. The result is false once a frame has
        // left for a scene the player doesn't build.
        return !ended;
    }

    static void Main(string[] args)
    {
        Player player = new Player();
        // The first argument chooses the starting scene, with Game as the default.
        player.Load(args.Length > 0 ? args[0] : "Game");
        Console.WriteLine(player.Show());
        string line;
        while (!player.ended && (line = Console.ReadLine()) != null)
        {
            if (!player.Run(line))
            {
                return;
            }
        }
        // Quit, with OnApplicationQuit and a last save, runs here only when input ends while the
        // scene still plays. A quit command has already called it, and a run that left for another
        // scene returns without it.
        if (!player.ended)
        {
            player.Quit();
        }
    }
}
