/*
 * Plays one of four clips through one shared AudioSource at a 0.1 volume scale.
 */
using UnityEngine;

public class PlayerSFX : MonoBehaviour
{
    public AudioSource myAudio;

    public AudioClip Step;
    public AudioClip Jump;
    public AudioClip Penguin;
    public AudioClip Break;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    public void Steps() 
    {
        // Stopping first cuts off whatever this source is still playing, so the new clip does not
        // overlap it.
        myAudio.Stop();
        myAudio.PlayOneShot(Step,0.1f);
    }
    public void jump() 
    {
        myAudio.Stop();
        myAudio.PlayOneShot(Jump, 0.1f);
    }
    public void penguin()
    {
        myAudio.Stop();
        myAudio.PlayOneShot(Penguin,0.1f);
    }
    public void Brreak()
    {
        myAudio.Stop();
        myAudio.PlayOneShot(Break, 0.1f);
    }
}
