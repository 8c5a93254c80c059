// The game's jobs, run as the example joins them: a scene of the example is loaded through
// SceneManager, frames run through the stand-in's frame loop with keys held, and the scripts'
// state is read.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    bool quit;

    public GameTests()
    {
        Application.quitting += () => quit = true;
    }

    // Loads a scene of the example on a clean slate and runs its Start.
    static void Load(string scene)
    {
        // Copies the list first, so the loop walks a fixed snapshot whatever Destroy does to
        // Engine.objects while it runs.
        foreach (var g in Engine.objects.ToArray())
            Object.Destroy(g);
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Run(2);
    }

    /// <summary>
    /// Every frame gets the same keys; with no keys, params passes an empty array, so each frame
    /// runs with nothing held.
    /// </summary>
    static void Run(int frames, params string[] keys)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame(keys);
    }

    /// <summary>
    /// First throws if no object has that name, and with duplicate names the earliest entry in
    /// Engine.objects wins.
    /// </summary>
    static T Get<T>(string name) where T : Component => Engine.objects.First(g => g.name == name).GetComponent<T>();

    /// <summary>
    /// Returns false both when no such object exists and when it exists but is inactive in its
    /// hierarchy.
    /// </summary>
    static bool Shown(string name) => Engine.objects.Any(g => g.name == name && g.activeInHierarchy);

    [Fact]
    public void MenuStartsTheIntroOrQuits()
    {
        Load("StartMenu");
        Run(1, "space");
        Assert.Equal("FirstScreen", SceneManager.activeScene);

        Load("StartMenu");
        // The Menu object's AudioSource records every clip it plays in played, so its count
        // measures selection moves.
        var select = Get<AudioSource>("Menu");
        // Two down presses with a released frame between leave a single sound, so down while Quit
        // is already chosen plays nothing.
        Run(1, "down");
        Run(1);
        Run(1, "down");
        Assert.False(Shown("Start"));
        Assert.True(Shown("Quit"));
        Assert.Single(select.played);
        Run(1, "up");
        Assert.True(Shown("Start"));
        Assert.Equal(2, select.played.Count);
        Run(1, "down");
        Run(1, "space");
        // Choosing Quit raises Application.quitting, yet the active scene stays StartMenu.
        Assert.True(quit);
        Assert.Equal("StartMenu", SceneManager.activeScene);

        Load("StartMenu");
        // Counting Load's two frames, the idle switch falls between frame 992 and frame 1012 after
        // loading.
        Run(990);
        Assert.Equal("StartMenu", SceneManager.activeScene);
        Run(20);
        Assert.Equal("FirstScreen", SceneManager.activeScene);
    }

    [Fact]
    public void MusicAndWindOutliveSceneLoadsOnceAndTheMusicPausesAtTheEnd()
    {
        Load("StartMenu");
        var music = Get<AudioSource>("Music");
        // Scenes are switched through SceneManager rather than Load, because Load destroys every
        // object, including the ones meant to persist.
        SceneManager.LoadScene("FirstScreen");
        Run(2);
        var wind = Get<AudioSource>("Wind");
        SceneManager.LoadScene("StartMenu");
        Run(2);
        SceneManager.LoadScene("FirstScreen");
        Run(2);
        Assert.Same(music, Get<AudioSource>("Music"));
        Assert.Same(wind, Get<AudioSource>("Wind"));
        // Reloading both scenes must not add a second copy of either persistent object.
        Assert.Single(Engine.objects, g => g.name == "Music");
        Assert.Single(Engine.objects, g => g.name == "Wind");
        Assert.True(music.isPlaying);
        SceneManager.LoadScene("FinalScene");
        Run(2);
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void IntroTypesTheStoryThenThePhraseThenGoesOnToTheLevel()
    {
        Load("FirstScreen");
        var writer = Get<textWriter>("Story");
        var story = Get<TMPro.TextMeshProUGUI>("Story");
        var phrase = Get<TMPro.TextMeshProUGUI>("Phrase");
        Run(25);
        // xUnit's StartsWith takes the expected prefix first, so this checks that the shown text
        // is a prefix of fullText.
        Assert.StartsWith(story.text, writer.fullText);
        // After 25 frames the typing is partway: at least one character shown and at least one
        // still missing.
        Assert.InRange(story.text.Length, 1, writer.fullText.Length - 1);
        Run(175);
        Assert.Equal(writer.fullText, story.text);
        // After 200 frames the story is complete and the phrase is a strict prefix of lastPhrase,
        // still typing.
        Assert.StartsWith(phrase.text, writer.lastPhrase);
        Assert.NotEqual(writer.lastPhrase, phrase.text);
        Assert.False(Shown("Continue"));
        Run(100);
        Assert.Equal(writer.lastPhrase, phrase.text);
        Assert.True(Shown("Continue"));
        // An alpha strictly between 0.01 and 0.99 means the Continue label is mid-fade.
        Assert.InRange(Get<TMPro.TextMeshProUGUI>("Continue").color.a, 0.01f, 0.99f);
        Run(100);
        // The level loads after 400 frames of intro in total.
        Assert.Equal("Level", SceneManager.activeScene);
    }

    [Fact]
    public void PlayerRunsAtTopSpeedFlipsJumpsAndLandsWithTheCameraBehind()
    {
        Load("Level");
        var player = Get<Player>("Player");
        var cam = Get<CamScript>("Camera");
        // Twenty frames of acceleration first; each of the next 30 frames must then stay between
        // 6.9 and maxSpeed.
        Run(20, "right");
        for (int i = 0; i < 30; i++)
        {
            Run(1, "right");
            Assert.InRange(player.rb.velocity.x, 6.9f, player.maxSpeed);
        }
        // The camera's x follows the player's x within 0.01.
        Assert.Equal(player.transform.position.x, cam.transform.position.x, 0.01f);
        Run(2, "left");
        // Facing left is a 180-degree turn about y, not a negative scale.
        Assert.Equal(180, player.transform.rotation.eulerAngles.y);
        Run(50);
        Run(2, "space");
        // Two frames after space the player is rising and no longer marked on the ground.
        Assert.True(player.rb.velocity.y > 0 && !player.onGround);
        Run(300);
        Assert.True(player.onGround);
        // 0.5 is the resting height that the other tests also use when they place the player.
        Assert.Equal(0.5f, player.transform.position.y, 0.01f);
    }

    [Fact]
    public void CBreaksAWallOnlyWithAPenguinAndTheBlockVanishes()
    {
        Load("Level");
        var player = Get<Player>("Player");
        var anim = Get<Animator>("Player");
        player.transform.position = new Vector3(29, 0.5f, 0);
        Run(2);
        // With zero penguins, c plays the NotBreak trigger and leaves the wall standing.
        player.PenguinCount = 0;
        Run(1, "c");
        Run(1);
        Assert.True(Shown("BreakableWall"));
        Assert.Contains("NotBreak", anim.triggers);
        Assert.DoesNotContain("Break", anim.triggers);

        // With one penguin, c removes both the wall and the block and spends the penguin.
        player.PenguinCount = 1;
        Run(1, "c");
        Run(1);
        Assert.False(Shown("BreakableWall"));
        Assert.False(Shown("Block"));
        Assert.Equal(0, player.PenguinCount);
        Assert.Contains("Break", anim.triggers);
    }

    [Fact]
    public void ZLightsACampOnlyWithAMineralAndTheFireWarms()
    {
        Load("Level");
        var player = Get<Player>("Player");
        var camp = Engine.objects.First(g => g.name == "Camp");
        player.transform.position = new Vector3(10, 0.5f, 0);
        player.MineralCount = 0;
        Run(2);
        // Standing by the camp shows the Z sprite on the HUD and sets its Z flag.
        Assert.Same(Get<HudDetect>("Hud").Z, Get<SpriteRenderer>("Hud").sprite);
        Assert.Equal(true, Get<Animator>("Hud").parameters["Z"]);
        Run(1, "z");
        // Without a mineral, z leaves the camp unlit.
        Assert.Equal("Camp", camp.tag);

        player.MineralCount = 1;
        // Zero penguins and 50 life give baselines, so the gains from the fire can be read off.
        player.PenguinCount = 0;
        player.life = 50;
        Run(1);
        Run(1, "z");
        Run(1);
        Assert.Equal("FireCamp", camp.tag);
        // Lighting swaps the colliders: the circle is turned on and the capsule turned off.
        Assert.True(camp.GetComponent<CircleCollider2D>().enabled);
        Assert.False(camp.GetComponent<CapsuleCollider2D>().enabled);
        Assert.Equal(0, player.MineralCount);
        Assert.Contains("fire", camp.GetComponent<AudioSource>().played);
        Assert.Same(camp, player.ActualCampFire);
        // Lighting the fire adds two or three penguins.
        Assert.InRange(player.PenguinCount, 2, 3);
        Run(50);
        Assert.True(player.onCamp && player.life > 60);
    }

    [Fact]
    public void XMinesAMineralAndTheCounterShowsIt()
    {
        Load("Level");
        var player = Get<Player>("Player");
        var counter = Get<UnityEngine.UI.Text>("Counter");
        player.MineralCount = 0;
        Run(100);
        // After 100 idle frames the counter has faded below half opacity.
        Assert.True(counter.color.a < 0.5f);
        player.transform.position = new Vector3(20, 0.5f, 0);
        Run(1);
        Run(1, "x");
        Run(1);
        Assert.Equal(1, player.MineralCount);
        Assert.False(Shown("Mineral"));
        Run(50);
        // Fifty frames after mining, the counter shows the new count at near full opacity.
        Assert.Equal("1", counter.text);
        Assert.True(counter.color.a > 0.9f);
    }

    [Fact]
    public void ColdKillsThenReviveAtTheFireOrGoBackToTheMenu()
    {
        Load("Level");
        var player = Get<Player>("Player");
        var snow = Get<Animator>("Snow");
        // At x = 5 the player is away from any fire, so life drains; snow triggers 1 and 2 fire on
        // the way down and 3 at death.
        player.transform.position = new Vector3(5, 0.5f, 0);
        Run(300);
        Assert.True(player.life < 50);
        Assert.Contains("1", snow.triggers);
        Assert.Contains("2", snow.triggers);
        Run(250);
        Assert.True(player.dead);
        Assert.False(player.canMove);
        Assert.Contains("3", snow.triggers);
        Assert.False(Shown("Revive"));
        // Revive only appears some frames after death.
        Run(100);
        Assert.True(Shown("Revive"));
        Run(1, "space");
        // Reviving puts the player at (0, 2) with full life and movement back on.
        Assert.Equal(0, player.transform.position.x);
        Assert.Equal(2, player.transform.position.y);
        Assert.Equal(100, player.life);
        Assert.True(player.canMove && !player.dead);
        Run(1);
        Assert.False(Shown("Revive"));

        player.transform.position = new Vector3(5, 0.5f, 0);
        // Life 0.5 makes death come fast; down then selects the other option, and space goes back
        // to the menu.
        player.life = 0.5f;
        Run(100);
        Run(1, "down");
        Run(1, "space");
        Run(1);
        Assert.Equal("StartMenu", SceneManager.activeScene);
    }

    [Fact]
    public void PartsShowTheirTotemsAndTheHeadAndArmsEndTheGame()
    {
        Load("StartMenu");
        // Entering from StartMenu without Load's wipe keeps the objects carried over from the
        // menu.
        SceneManager.LoadScene("Level");
        Run(2);
        var player = Get<Player>("Player");
        foreach (var x in new[] { 40, 45, 50 })
        {
            player.transform.position = new Vector3(x, 0.5f, 0);
            Run(2);
            // Of the points x = 40, 45 and 50, only x = 40 leaves the legs totem hidden.
            Assert.Equal(x > 40, Get<Animator>("Totem legs").parameters["Appears"]);
        }
        Assert.True(player.Head && player.Legs && player.LeftArm && !player.RightArm);
        Assert.Equal(false, Get<Animator>("Totem right").parameters["Appears"]);
        Assert.False(Shown("Finalscreen"));
        // At x = 55 the final screen shows, and FinalScene follows within 50 frames.
        player.transform.position = new Vector3(55, 0.5f, 0);
        Run(2);
        Assert.True(Shown("Finalscreen"));
        Run(50);
        Assert.Equal("FinalScene", SceneManager.activeScene);
        // Quitting happens between 540 and 560 frames after the final screen appears.
        Run(490);
        Assert.False(quit);
        Run(20);
        Assert.True(quit);
    }

    [Fact]
    public void FinalPenguinMovesFlipsAndStopsForAStepOnSpace()
    {
        Load("StartMenu");
        SceneManager.LoadScene("FinalScene");
        Run(2);
        var penguin = Get<Rigidbody2D>("Penguin");
        Run(5, "right");
        Assert.Equal(5, penguin.velocity.x);
        Run(2, "left");
        Assert.Equal(-5, penguin.velocity.x);
        Assert.Equal(-1, penguin.transform.localScale.x);
        // Holding space stops the penguin, but a further frame with space still held moves it
        // again at -5.
        Run(2, "left", "space");
        Assert.Equal(0, penguin.velocity.x);
        Run(1, "left", "space");
        Assert.Equal(-5, penguin.velocity.x);
    }
}
