/*
 * Keeps one music player alive across scene loads: the first instance to wake is stored and
 * persisted, while any later copy destroys its own object.
 */
using UnityEngine;

public class GameMusicPlayer : MonoBehaviour
{

    static GameMusicPlayer instance = null;

    public static GameMusicPlayer Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }
}
