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
        foreach (var g in Engine.objects.ToArray())
            Object.Destroy(g);
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Run(2);
    }

    static void Run(int frames, params string[] keys)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame(keys);
    }

    static T Get<T>(string name) where T : Component => Engine.objects.First(g => g.name == name).GetComponent<T>();

    static bool Shown(string name) => Engine.objects.Any(g => g.name == name && g.activeInHierarchy);

    [Fact]
    public void MenuStartsTheIntroOrQuits()
    {
        Load("StartMenu");
        Run(1, "space");
        Assert.Equal("FirstScreen", SceneManager.activeScene);

        Load("StartMenu");
        Run(1, "down");
        Run(1);
        Run(1, "space");
        Assert.True(quit);
    }

    [Fact]
    public void IntroTypesTheStoryThenThePhraseThenGoesOnToTheLevel()
    {
        Load("FirstScreen");
        var writer = Get<textWriter>("Story");
        var story = Get<TMPro.TextMeshProUGUI>("Story");
        var phrase = Get<TMPro.TextMeshProUGUI>("Phrase");
        Run(25);
        Assert.StartsWith(story.text, writer.fullText);
        Assert.InRange(story.text.Length, 1, writer.fullText.Length - 1);
        Run(175);
        Assert.Equal(writer.fullText, story.text);
        Assert.StartsWith(phrase.text, writer.lastPhrase);
        Assert.NotEqual(writer.lastPhrase, phrase.text);
        Assert.False(Shown("Continue"));
        Run(100);
        Assert.Equal(writer.lastPhrase, phrase.text);
        Assert.True(Shown("Continue"));
        Assert.InRange(Get<TMPro.TextMeshProUGUI>("Continue").color.a, 0.01f, 0.99f);
        Run(100);
        Assert.Equal("Level", SceneManager.activeScene);
    }

    [Fact]
    public void PlayerRunsAtTopSpeedFlipsJumpsAndLandsWithTheCameraBehind()
    {
        Load("Level");
        var player = Get<Player>("Player");
        var cam = Get<CamScript>("Camera");
        Run(20, "right");
        for (int i = 0; i < 30; i++)
        {
            Run(1, "right");
            Assert.InRange(player.rb.velocity.x, 6.9f, player.maxSpeed);
        }
        Assert.Equal(player.transform.position.x, cam.transform.position.x, 0.01f);
        Run(2, "left");
        Assert.Equal(180, player.transform.rotation.eulerAngles.y);
        Run(50);
        Run(2, "space");
        Assert.True(player.rb.velocity.y > 0 && !player.onGround);
        Run(300);
        Assert.True(player.onGround);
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
        player.PenguinCount = 0;
        Run(1, "c");
        Run(1);
        Assert.True(Shown("BreakableWall"));
        Assert.Contains("NotBreak", anim.triggers);
        Assert.DoesNotContain("Break", anim.triggers);

        player.PenguinCount = 1;
        Run(1, "c");
        Run(1);
        Assert.False(Shown("BreakableWall"));
        Assert.False(Shown("Block"));
        Assert.Equal(0, player.PenguinCount);
        Assert.Contains("Break", anim.triggers);
    }
}
