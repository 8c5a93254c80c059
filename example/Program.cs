// The start: plays the host's part for the plain stand-in engine. Registers the four scenes, loads
// the first, runs one frame for each line of held keys read from standard input ("right z", "*N" at
// the end repeats it N frames, an empty line is an idle frame) and prints the screen after each line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static bool quit;

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.quitting += () => quit = true;
        Scenes.Register();
        SceneManager.LoadScene(0);
        Step(new string[0]);
        Print();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            int star = line.IndexOf('*');
            int times = star < 0 ? 1 : int.Parse(line.Substring(star + 1));
            string[] keys = (star < 0 ? line : line.Substring(0, star)).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < times && !quit; i++)
                Step(keys);
            if (!quit)
                Print();
        }
    }

    static void Step(string[] keys)
    {
        string scene = SceneManager.activeScene;
        Engine.Frame(keys);
        if (quit)
            Console.WriteLine($"t={Time.time:0.00} quits");
        else if (SceneManager.activeScene != scene)
            Console.WriteLine($"t={Time.time:0.00} loads {SceneManager.activeScene}");
    }

    /// <summary>
    /// One line for each active object that shows something, then forgets the triggers and sounds shown.
    /// </summary>
    static void Print()
    {
        Console.WriteLine($"t={Time.time:0.00} {SceneManager.activeScene}");
        foreach (var g in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var shown = new System.Collections.Generic.List<string>();
            var t = g.transform;
            if (g.GetComponent<Rigidbody2D>() || g.GetComponent<CamScript>())
                shown.Add($"at ({t.position.x:0.00}, {t.position.y:0.00})" + (t.rotation.eulerAngles.y == 180 || t.localScale.x < 0 ? " facing left" : ""));
            var text = g.GetComponent<Graphic>();
            if (text)
                shown.Add($"\"{text.text}\" {Show(text.color)}");
            var sr = g.GetComponent<SpriteRenderer>();
            if (sr && sr.sprite)
                shown.Add($"sprite {sr.sprite.name} {Show(sr.color)}");
            var anim = g.GetComponent<Animator>();
            if (anim && anim.parameters.Count + anim.triggers.Count > 0)
                shown.Add(string.Join(" ", anim.parameters.Select(p => $"{p.Key}={(p.Value is float f ? f.ToString("0.##") : p.Value)}").Concat(anim.triggers.Select(x => "!" + x))));
            var audio = g.GetComponent<AudioSource>();
            if (audio && audio.isPlaying)
                shown.Add("plays " + audio.clip.name);
            if (audio && audio.played.Count > 0)
                shown.Add("played " + string.Join(" ", audio.played));
            if (anim)
                anim.triggers.Clear();
            if (audio)
                audio.played.Clear();
            if (shown.Count > 0)
                Console.WriteLine($"  {g.name}: {string.Join("; ", shown)}");
        }
    }

    static string Show(Color c) => $"({c.r:0.##},{c.g:0.##},{c.b:0.##},{c.a:0.##})";
}
