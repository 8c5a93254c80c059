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
}
