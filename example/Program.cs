// The host's part: builds the three scenes as their scene files would, then runs frames on commands
// read from standard input, one a line (see README).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

static class Program
{
    /// <summary>
    /// Registers the scene builders, loads MainMenu, then reads one command per line until input
    /// ends or Application.Quit clears isPlaying; key, type, click, button and wait run frames,
    /// while mouse and seed only set state for later frames.
    /// </summary>
    static void Main()
    {
        // Invariant culture makes float.Parse read, and Show print, a dot as the decimal mark on
        // any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        SceneManager.scenes["MainMenu"] = MainMenu;
        SceneManager.scenes["Ixmelix"] = Ixmelix;
        SceneManager.scenes["Leaderboard"] = Leaderboard;
        // LoadScene only marks the scene pending; this first Frame builds it and runs Awake and
        // Start before any command.
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();

        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            // At most two parts, the command and the rest verbatim, so "type a b" keeps its space
            // as a character.
            string[] words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "key":
                    // The name must match a KeyCode member exactly; the key stays set for this one
                    // frame, so GetKeyDown and GetKeyUp both see it then.
                    Input.key = Enum.Parse<KeyCode>(arg);
                    Engine.Frame();
                    break;
                case "type":
                    foreach (char c in arg)
                    {
                        // One character per frame, so "type ab" runs two frames and each keystroke
                        // reaches Update alone.
                        Input.inputString = c.ToString();
                        Engine.Frame();
                    }
                    break;
                case "mouse":
                    string[] xy = arg.Split(' ');
                    // Runs no frame, and Frame never clears the position, so it holds until the
                    // next mouse command.
                    Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
                    break;
                case "click":
                    // ShootingComponent reads 0 for a chapa and 1 for a bottle; the press lasts
                    // one frame.
                    Input.mouseButton = int.Parse(arg);
                    Engine.Frame();
                    break;
                case "button":
                    // First active object in creation order with this name and a Button; onClick
                    // runs between frames, and the Frame after loads any scene it asked for and
                    // runs queued Destroys.
                    Button button = Engine.objects.Where(Engine.Active).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && b.gameObject.name == arg);
                    if (button == null)
                        Console.WriteLine("no button " + arg);
                    button?.onClick.Invoke();
                    Engine.Frame();
                    break;
                case "wait":
                    // Whole steps of 1/64 s: "wait 1" runs 64 frames, "wait 0.5" 32, and up to
                    // half a step none.
                    for (int n = (int)Math.Round(float.Parse(arg) / Engine.step); n > 0; n--)
                        Engine.Frame();
                    break;
                case "seed":
                    // Same seed, same Random.Range draws from here on.
                    Random.InitState(int.Parse(arg));
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("commands: key NAME, type TEXT, mouse X Y, click N, button NAME, wait SECONDS, seed N, show");
                    break;
            }
        }
    }

    /// <summary>
    /// Lists the scene and each active object in creation order with world position, x scale and
    /// any text, fill, slider value or sprite state; "0.##" prints 3.50 as 3.5.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.activeScene);
        foreach (GameObject g in Engine.objects.Where(Engine.Active))
        {
            Vector3 p = g.transform.position;
            string line = $"{g.name} at {p.x:0.##},{p.y:0.##},{p.z:0.##} scale {g.transform.localScale.x:0.###}";
            if (g.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text)
                line += $" text \"{text.text}\"";
            if (g.GetComponent<Image>() is Image image)
                line += $" fill {image.fillAmount:0.00}";
            if (g.GetComponent<Slider>() is Slider slider)
                line += $" slider {slider.value:0.0}";
            if (g.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
                line += " sprite " + (sprite.enabled ? "on" : "off");
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// An object at x, y, z from its parent (or from the origin).
    /// </summary>
    static GameObject Node(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        // The object starts at the origin and SetParent keeps that world position, so adding the
        // parent's position next makes x, y, z an offset: a parent at 1, 0, 0 and x 2 give world x
        // 3.
        g.transform.SetParent(parent);
        g.transform.position = new Vector3(x, y, z) + (parent == null ? new Vector3() : parent.position);
        return g;
    }

    static T Add<T>(string name, float x = 0, float y = 0, float z = 0, Transform parent = null) where T : Component, new() =>
        Node(name, x, y, z, parent).AddComponent<T>();

    /// <summary>
    /// All buttons sit at x 0; the button command finds them by name, not place.
    /// </summary>
    static Button AddButton(string name, float y, Action onClick)
    {
        Button button = Add<Button>(name, 0, y);
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// An anger bar as child 0 of its owner, with the fill Image as its own child 0.
    /// </summary>
    static void AngerBar(string name, Component owner)
    {
        // The bar sits 0.5 above its owner and the fill starts at 0; nothing may be parented to
        // the owner before this.
        Add<Image>(name + "Fill", 0, 0, 0, Node(name + "Bar", 0, 0.5f, 0, owner.transform).transform).fillAmount = 0;
    }

    static GameObject Bullet(string name, int type)
    {
        // Engine.Set turns the int into the field's enum type when bType is one.
        BulletComponent bullet = Engine.Set(Add<BulletComponent>(name), "bType", type);
        // Meets a customer's 0.4 collider when the centres are under 0.6 apart.
        bullet.gameObject.AddComponent<Collider>().radius = 0.2f;
        // Out of the scene it never updates or collides; only Instantiate copies do.
        return Engine.Prefab(bullet.gameObject);
    }

    static GameObject Segment(string name)
    {
        Image segment = Add<Image>(name);
        segment.gameObject.AddComponent<RectTransform>().rect = new Rect { width = 0.5f, height = 0.2f };
        return Engine.Prefab(segment.gameObject);
    }

    static Slider MinigameSlider(string name)
    {
        Slider slider = Add<Slider>(name, 0, -20);
        slider.maxValue = 100;
        slider.gameObject.AddComponent<RectTransform>().rect = new Rect { width = 4, height = 0.2f };
        return slider;
    }

    static void MainMenu()
    {
        MenuManager menu = Add<MenuManager>("Menu");
        Engine.Set(menu, "howToPlay", Add<Image>("HowToPlayPanel"));
        // HowToPlay and Back call the same method, with true and false.
        Engine.Set(menu, "buttons", new[]
        {
            AddButton("Play", 1, menu.Play),
            AddButton("HowToPlay", 0, () => menu.HowToPlay(true)),
            AddButton("Exit", -1, menu.Exit),
            AddButton("Back", -2, () => menu.HowToPlay(false)),
        });
    }

    static void Ixmelix()
    {
        // Its Start keeps 0, 1, -10 as the bar position; minigamePosition 0, -19, -10 sits over
        // the minigame built at y -20.
        Camera camera = Add<Camera>("MainCamera", 0, 1, -10);
        Engine.Set(camera.gameObject.AddComponent<CameraMovementComponent>(), "minigamePosition", new Vector3(0, -19, -10));
        Add<GameManager>("GameManager");
        Engine.Set(Add<UIManager>("HUD"), "timeDisplay", Add<TextMeshProUGUI>("Time", 0, 3.5f));
        // Enum.GetNames gives declaration order, so the clip at index (int)clip carries that
        // value's name.
        Engine.Set(Add<AudioSource>("Sound").gameObject.AddComponent<SoundManager>(), "clips",
            Enum.GetNames<SoundManager.audioclips>().Select(n => new AudioClip { name = n }).ToArray());
        Add<PlayerInventory>("Player");

        // Six bar spots along the counter, two arcades by the door, the table at the back.
        RoomData room = Add<RoomData>("Room");
        // Spot i sits at x 3.5 - i, from 3.5 down to -1.5, all at z 5.
        Engine.Set(room, "puntosBarra", Enumerable.Range(0, 6).Select(i => Add<PuntoBarra>("BarSpot" + i, 3.5f - i, 0, 5, room.transform)).ToArray());
        Engine.Set(room, "recreativas", new[] { Add<RecreativaData>("Arcade0", -4, 0, 6.5f, room.transform), Add<RecreativaData>("Arcade1", -3, 0, 6.5f, room.transform) });
        Engine.Set(room, "lamesa", Node("Table", 1, 0, 7, room.transform));
        // MovimientoNPC calls Strike each time a waiting customer's anger runs out.
        Engine.Set(Add<GestordeDerrota>("Defeat"), "numMaxStrikes", 3);

        MovimientoNPC customer = Add<MovimientoNPC>("Customer");
        customer.gameObject.AddComponent<ChangeSizewithZaxis>();
        customer.gameObject.AddComponent<Collider>().radius = 0.4f;
        AngerBar("Anger", customer);
        Instanciador spawner = Add<Instanciador>("Spawner");
        // Prefab comes after the anger bar, so bar and fill leave the scene too; only the
        // spawner's copies walk.
        Engine.Set(spawner, "npcPrefad", Engine.Prefab(customer.gameObject));
        Engine.Set(spawner, "npcSpawn", Node("Door", -4.5f, 0, 6).transform);

        FollowMouseComponent aim = Engine.Set(Add<FollowMouseComponent>("Aim"), "mainCamera", camera);
        // Type 0 for the chapa, 1 for the bottle.
        ShootingComponent shooting = Engine.Set(aim.gameObject.AddComponent<ShootingComponent>(), "chapaPrefab", Bullet("Chapa", 0));
        Engine.Set(shooting, "botellaPrefab", Bullet("Botella", 1));
        GestorAnimacionesMano hand = Engine.Set(Add<GestorAnimacionesMano>("Hand", 0, -1.5f, -9), "objecttofollow", aim.gameObject);
        hand.gameObject.AddComponent<SpriteRenderer>();
        Animator animator = hand.gameObject.AddComponent<Animator>();
        // Keyed by the trigger names ShootingComponent sets.
        animator.states["LanzaChapa"] = new LaunchCerveza();
        animator.states["LanzaBotella"] = new LaunchChapa();

        MiniGameScript minigame = Add<MiniGameScript>("MiniGame", 0, -20);
        Engine.Set(minigame, "myAreaObject", Segment("Success"));
        Engine.Set(minigame, "failArea", Segment("Fail"));
        Engine.Set(minigame, "layout", Node("Layout", 0, -20));
        Engine.Set(minigame, "mySlider", MinigameSlider("Slider1"));
        Engine.Set(minigame, "mySecondSlider", MinigameSlider("Slider2"));
        Engine.Set(minigame, "speed", 60f);
        Engine.Set(minigame, "tapIcon", Engine.Prefab(Add<Image>("TapIcon", -1, -18).gameObject));
        Engine.Set(minigame, "bottleIcon", Engine.Prefab(Add<Image>("BottleIcon", 1, -18).gameObject));

        AngerBar("Indicator", Add<AngerControlTest>("AngerIndicator", -3.5f, 3.5f));
    }

    static void Leaderboard()
    {
        LeaderboardManager board = Add<LeaderboardManager>("Leaderboard");
        // Ten rows from y 3 down to -1.5, each with a name at x -1 and a score at x 1 from it.
        Engine.Set(board, "scoreImgs", Enumerable.Range(0, 10).Select(i =>
        {
            Image row = Add<Image>("Row" + i, 0, 3 - 0.5f * i);
            Add<TextMeshProUGUI>("Name" + i, -1, 0, 0, row.transform);
            Add<TextMeshProUGUI>("Score" + i, 1, 0, 0, row.transform);
            return row;
        }).ToArray());
        Engine.Set(board, "newName", Add<TextMeshProUGUI>("NewName", -1, -2.5f));
        Engine.Set(board, "newScore", Add<TextMeshProUGUI>("NewScore", 1, -2.5f));
        // Read from beside the executable while the Leaderboard scene is built, inside the frame
        // that loads it.
        Engine.Set(board, "txt", new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "scores.txt"))));

        // This MenuManager has no menu to set up here, so it stays disabled and only serves the button.
        MenuManager menu = Add<MenuManager>("MenuManager");
        // Awake still runs, as Frame wakes disabled behaviours too, but Start and Update never do;
        // the button calls BacktoMenu directly.
        menu.enabled = false;
        AddButton("Menu", -3.5f, menu.BacktoMenu);
    }
}
