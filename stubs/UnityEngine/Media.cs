// A plain stand-in for the Unity engine, not the engine: sprites, animators, sound and text. Nothing
// is drawn or heard; the host reads what they hold and prints it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>
    /// Sent to the animator's GameObject with SendMessage time seconds after its state starts.
    /// </summary>
    public class AnimationEvent
    {
        public string state;
        public float time;
        public string functionName;
    }

    /// <summary>
    /// No clips and no state machine: it keeps its parameters, and a trigger (once a frame), Play
    /// and "Entry" on enabling start that state's events.
    /// </summary>
    public class Animator : Behaviour
    {
        public List<AnimationEvent> events = new List<AnimationEvent>();
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        public HashSet<string> triggers = new HashSet<string>();
        HashSet<string> setThisFrame = new HashSet<string>();
        List<(float time, string functionName)> due = new List<(float time, string functionName)>();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetInteger(string name, int value) => parameters[name] = value;

        public void SetFloat(string name, float value) => parameters[name] = value;

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            if (setThisFrame.Add(name))
                Play(name);
        }

        public void Play(string stateName)
        {
            foreach (var e in events)
                if (e.state == stateName)
                    due.Add((Time.time + e.time, e.functionName));
        }

        void OnEnable()
        {
            Play("Entry");
        }

        internal void Step()
        {
            setThisFrame.Clear();
            foreach (var d in due.ToArray())
                if (Time.time >= d.time && due.Remove(d))
                    gameObject.SendMessage(d.functionName);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        // Host side: whether the looped clip plays, and the one-shots played since the host looked.
        public bool isPlaying;
        public List<string> played = new List<string>();

        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => played.Add(clip.name);

        public void Stop() => isPlaying = false;

        public void Pause() => isPlaying = false;
    }

    public static class Gizmos
    {
        public static Color color;

        // Draws nothing: there is no renderer.
        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// What both kinds of text on the screen hold.
    /// </summary>
    public class Graphic : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Text : Graphic { }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic { }
}
