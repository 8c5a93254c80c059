// The example's four scenes in build order, built in code where the engine would load scene files,
// with every script of src/ placed and wired. Art is a blank placeholder: a Sprite or AudioClip
// with a name only. Values are set so that a run is short.
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The list position is the build index: Program's LoadScene(0) builds StartMenu, and
    /// indexScene = 2 picks Level. Builds run in SceneManager.Apply at a frame's end, after the old
    /// objects are destroyed, so the new scripts get Start in the next frame.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes.Clear();
        SceneManager.scenes.Add(("StartMenu", StartMenu));
        SceneManager.scenes.Add(("FirstScreen", FirstScreen));
        SceneManager.scenes.Add(("Level", Level));
        SceneManager.scenes.Add(("FinalScene", FinalScene));
    }

    /// <summary>
    /// The GameObject constructor adds the object to Engine.objects, so whatever a build makes goes
    /// at the next load unless it is kept by DontDestroyOnLoad.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        g.tag = tag;
        return g;
    }

    /// <summary>
    /// Physics2D treats every collider as an axis-aligned box of this size, so a circle or capsule
    /// given 4 by 3 spans 4 wide and 3 high; a trigger only gets enter and exit messages, a solid
    /// one pushes bodies out.
    /// </summary>
    static T Box<T>(GameObject g, float width, float height, bool trigger) where T : Collider2D, new()
    {
        var c = g.AddComponent<T>();
        c.size = new Vector2(width, height);
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// With a parent, the label is active only while the parent is, so Revive and Menu hide along
    /// with Options.
    /// </summary>
    static T Label<T>(string name, string text, GameObject parent = null) where T : Graphic, new()
    {
        var g = Make(name);
        g.transform.parent = parent?.transform;
        var label = g.AddComponent<T>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The stub AudioSource has no Play, so a sound that plays from the start is just marked
    /// playing. A null clip name, as for the camp, still makes a clip object, only with a null
    /// name.
    /// </summary>
    static AudioSource Audio(GameObject g, string clip, bool playing = false)
    {
        var source = g.AddComponent<AudioSource>();
        source.clip = Clip(clip);
        source.isPlaying = playing;
        return source;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>
    /// Each event sends functionName to every component of g, time seconds after its state starts.
    /// AddComponent on an active object runs Animator.OnEnable before these events exist, so an
    /// Entry event fires only on a later activation.
    /// </summary>
    static Animator Events(GameObject g, params (string state, float time, string functionName)[] events)
    {
        var anim = g.AddComponent<Animator>();
        foreach (var e in events)
            anim.events.Add(new AnimationEvent { state = e.state, time = e.time, functionName = e.functionName });
        return anim;
    }

    static void StartMenu()
    {
        var music = Make("Music");
        Audio(music, "music", true);
        music.AddComponent<GameMusicPlayer>();

        var menu = Make("Menu").AddComponent<selector>();
        menu.audioSource = Audio(menu.gameObject, "select");
        menu.opciones = selector.options.menu;
        menu.option1 = Label<Text>("Start", "> Start").gameObject;
        menu.option2 = Label<Text>("Quit", "> Quit").gameObject;

        // The intro starts if nobody presses a key.
        var idle = Make("Idle").AddComponent<StartSceneAfterTime>();
        idle.delay = 20;
        idle.NewLevel = "FirstScreen";
    }

    static void FirstScreen()
    {
        var wind = Make("Wind");
        Audio(wind, "wind", true);
        wind.AddComponent<KeepSound>();

        var writer = Make("Story").AddComponent<textWriter>();
        writer.gameObject.AddComponent<TextMeshProUGUI>();
        writer.fullText = "Out in the cold, a penguin fell apart.";
        writer.isThereSecondPhrase = true;
        writer.lastPhrase = "Find yourself.";
        writer.phrase = Label<TextMeshProUGUI>("Phrase", "");

        writer.continueTo02 = Label<TextMeshProUGUI>("Continue", "Continue");
        var go = writer.continueTo02.gameObject;
        // Hidden before its scripts are added: AddComponent on an inactive object calls neither
        // Awake nor OnEnable, and a later SetActive(true) sends only OnEnable, which starts the
        // Entry event below.
        go.SetActive(false);
        writer.continueTo02.color = new Color(1, 1, 1, 0);
        var fade = go.AddComponent<TextFadeIn>();
        fade.texr = writer.continueTo02;
        fade.b = Color.white;
        go.AddComponent<SceneSwitch>().indexScene = 2;
        // Once the object is active, ChangeScene comes two seconds later, about 100 frames of 0.02
        // s.
        Events(go, ("Entry", 2, "ChangeScene"));
    }

    static void Level()
    {
        // A 200 by 1 box centred at (50, -0.5) spans x -50 to 150 with its top at y 0; layer 8 is
        // the one the player's ground mask selects.
        var ground = Make("Ground", 50, -0.5f);
        ground.layer = 8;
        Box<BoxCollider2D>(ground, 200, 1, false);

        // Spanning x -2 to 2 and y -0.5 to 2.5, this trigger overlaps the player placed at (0,
        // 0.5), so the first physics step of the level sends OnTriggerEnter2D to both objects.
        var fire = Make("Fire", 0, 1, "FireCamp");
        Box<CircleCollider2D>(fire, 4, 3, true);

        // Its 1 by 1 box rests on the ground's top. The first step's gravity sinks it about 0.004,
        // shallower than the 50.5 overlap across, so it is pushed back up and its vertical
        // velocity zeroed.
        var p = Make("Player", 0, 0.5f);
        var player = p.AddComponent<Player>();
        player.rb = p.AddComponent<Rigidbody2D>();
        Box<BoxCollider2D>(p, 1, 1, false);
        player.sr = p.AddComponent<SpriteRenderer>();
        player.sr.sprite = Art("penguin");
        // Die sends StopMoving when that state starts and dies one second later, each by
        // SendMessage to every component of the player object.
        player.anim = Events(p, ("Die", 0, "StopMoving"), ("Die", 1, "dies"), ("Break", 0, "Brreak"), ("LongIdle", 0, "penguin"));
        // Player and PlayerSFX share this one source, so one-shots played through either land in
        // the same "played" list.
        player.myAudio = p.AddComponent<AudioSource>();
        player.pengu = Clip("pengu");
        var sfx = p.AddComponent<PlayerSFX>();
        sfx.myAudio = player.myAudio;
        sfx.Step = Clip("step");
        sfx.Jump = Clip("jump");
        sfx.Penguin = Clip("penguin");
        sfx.Break = Clip("break");
        // 1 << 8 is 256: raycasts with this mask hit only layer 8, which here is the Ground alone,
        // as every other object keeps layer 0.
        player.ground = new LayerMask { value = 1 << ground.layer };
        player.colliderOffset = new Vector3(0.4f, 0, 0);
        player.normalColor = Color.white;
        player.ColdColor = new Color(0.5f, 0.7f, 1);
        player.moveSpeed = 1000;
        player.ColdTimer = 350;
        player.recoveryTimer = 2;
        player.timerMaxIdle = 6;

        var cam = Make("Camera", 0, 1);
        cam.transform.position.z = -10;
        var follow = cam.AddComponent<CamScript>();
        follow.player = p;
        follow.speed = 0.2f;

        var hud = Make("Hud").AddComponent<HudDetect>();
        hud.sr = hud.gameObject.AddComponent<SpriteRenderer>();
        hud.anim = hud.gameObject.AddComponent<Animator>();
        hud.player = p;
        hud.Z = Art("Z");
        hud.X = Art("X");
        hud.C = Art("C");

        var counter = Make("Counter").AddComponent<Mineral>();
        counter.contador = counter.gameObject.AddComponent<Text>();
        counter.player = p;
        counter.colorful = Color.white;
        counter.empty = new Color(1, 1, 1, 0.2f);
        counter.speed = 5;

        var snow = Make("Snow").AddComponent<SnowScreen>();
        snow.anim = snow.gameObject.AddComponent<Animator>();
        snow.sr = snow.gameObject.AddComponent<SpriteRenderer>();
        snow.sr.sprite = Art("snow");
        snow.player = p;
        snow.blank = new Color(1, 1, 1, 0);
        snow.a = new Color(1, 1, 1, 0.6f);
        snow.sr.color = snow.blank;

        var camp = Make("Camp", 10, 1, "Camp");
        Box<CapsuleCollider2D>(camp, 2, 3, true);
        // Disabled, so Live leaves this larger trigger out of trigger pairs and raycasts until it
        // is enabled.
        Box<CircleCollider2D>(camp, 4, 3, true).enabled = false;
        camp.AddComponent<SpriteRenderer>().sprite = Art("camp");
        Events(camp, ("Firing", 0, "Sound"));
        var campSound = camp.AddComponent<DefaultSFX>();
        campSound.myAudio = Audio(camp, null);
        campSound.elaudio = Clip("fire");

        var mineral = Make("Mineral", 20, 1, "Mineral");
        Box<BoxCollider2D>(mineral, 2, 3, true);
        mineral.AddComponent<CloseToDeath>();
        mineral.AddComponent<SpriteRenderer>().sprite = Art("mineral");
        Events(mineral, ("Destroy", 0, "Destroy"));

        var wall = Make("BreakableWall", 29, 1, "BreakableWall");
        Box<BoxCollider2D>(wall, 3, 3, true);
        wall.AddComponent<CloseToDeath>();
        wall.AddComponent<SpriteRenderer>().sprite = Art("wall");
        Events(wall, ("Break", 0, "Destroy"));
        // Solid and with no body, the block spans x 30.5 to 31.5 and y 0 to 4; a player coming
        // from the left is pushed back along x, so its centre stops at x 30, still inside the wall
        // trigger's 27.5 to 30.5.
        var block = Make("Block", 31, 2);
        Box<BoxCollider2D>(block, 1, 4, false);
        block.AddComponent<CloseToDeath>();
        block.AddComponent<SpriteRenderer>().sprite = Art("block");
        var watch = block.AddComponent<DetectObject>();
        watch.wall = wall;
        watch.anim = Events(block, ("Vanish", 0, "Destroy"));

        string[] parts = { "Head", "Legs", "Left", "Right" };
        for (int i = 0; i < parts.Length; i++)
        {
            // Parts sit at x 40, 45, 50 and 55, each tagged with its own name and given the
            // lower-case art, such as head.
            var part = Make(parts[i], 40 + 5 * i, 1, parts[i]);
            Box<BoxCollider2D>(part, 1, 1, true);
            part.AddComponent<SpriteRenderer>().sprite = Art(parts[i].ToLower());
        }
        // One TotemDetect for each value of the Parts enum, all at the origin with no collider.
        foreach (var kind in System.Enum.GetValues<TotemDetect.Parts>())
        {
            var totem = Make("Totem " + kind).AddComponent<TotemDetect>();
            totem.totem = kind;
            totem.player = player;
            totem.anim = totem.gameObject.AddComponent<Animator>();
        }

        var death = Make("DeathScreen").AddComponent<DeathScreen>();
        var deathAnim = Events(death.gameObject, ("Reappears", 0.5f, "option"), ("Dissapear", 0, "dissapear"));
        player.deathscreen = death.gameObject;
        death.options = Make("Options");
        var gameover = death.options.AddComponent<selector>();
        gameover.audioSource = Audio(death.options, "select");
        gameover.opciones = selector.options.gameover;
        gameover.option1 = Label<Text>("Revive", "> Revive", death.options).gameObject;
        gameover.option2 = Label<Text>("Menu", "> Menu", death.options).gameObject;
        gameover.player = p;
        gameover.cam = cam;
        gameover.snow = snow.gameObject;
        gameover.anim = deathAnim;
        // Hidden only after the selector was added, so its Awake and OnEnable have run; its Start
        // waits until Options is active, since Engine starts only live behaviours.
        death.options.SetActive(false);

        var ending = Label<Text>("Finalscreen", "Whole again").gameObject;
        // Hidden first, so the Entry event added below sends gotofinal one second after the object
        // is activated.
        ending.SetActive(false);
        ending.AddComponent<final>();
        Events(ending, ("Entry", 1, "gotofinal"));
        player.Finalscreen = ending;
    }

    static void FinalScene()
    {
        Make("Music pause").AddComponent<PauseAudio>();

        var writer = Make("Ending").AddComponent<textWriter>();
        writer.gameObject.AddComponent<TextMeshProUGUI>();
        writer.fullText = "The penguin is whole again.";
        writer.continueTo02 = Label<TextMeshProUGUI>("The end", "The end");
        writer.continueTo02.gameObject.SetActive(false);

        var penguin = Make("Penguin", 0, 0.5f);
        penguin.AddComponent<SpriteRenderer>().sprite = Art("penguin");
        var movement = penguin.AddComponent<PlayerMovement>();
        movement.rb = penguin.AddComponent<Rigidbody2D>();
        // Gravity scale 0 keeps the physics step from pulling the penguin down.
        movement.rb.gravityScale = 0;

        Make("Quit").AddComponent<QuitGame>().delay = 10;
    }
}
