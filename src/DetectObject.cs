using UnityEngine;

public class DetectObject : MonoBehaviour
{
    public GameObject wall;
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Once the wall is destroyed the reference reads null, and Vanish is triggered on every
        // frame after.
        if(wall == null)
        {
            anim.SetTrigger("Vanish");
        }
    }
}
