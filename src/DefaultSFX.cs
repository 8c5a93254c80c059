using UnityEngine;

public class DefaultSFX : MonoBehaviour
{
    public AudioClip elaudio;

    public AudioSource myAudio;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Sound() 
    {
        // PlayOneShot lets repeated calls overlap rather than cut each other off.
        myAudio.PlayOneShot(elaudio);
    }

   
}
