using UnityEngine;

public class PauseAudio : MonoBehaviour
{
    void Start()
    {
        // Needs a GameMusicPlayer with an AudioSource; Pause keeps the playback position.
        GameMusicPlayer.Instance.gameObject.GetComponent<AudioSource>().Pause();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
