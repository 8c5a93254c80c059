/*
 * Shows one totem piece once the player holds the matching body part. `boolean` only ever becomes
 * true here, so "Appears" stays set even if the Player flag is cleared later. Only the branch for
 * the selected `totem` value can set it.
 */
using UnityEngine;

public class TotemDetect : MonoBehaviour
{
    public enum Parts { head,right,left,legs};

    public Parts totem;

    public Player player;
    public Animator anim;

    public bool boolean;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(totem == Parts.head)
        {
            if (player.Head == true)
            {
                boolean = true;
            }
        }

        if (totem == Parts.left)
        {
            if (player.LeftArm == true)
            {
                boolean = true;   
            }
        }

        if (totem == Parts.right)
        {
            if (player.RightArm == true)
            {
                boolean = true;
            }
        }

        if (totem == Parts.legs)
        {
            if (player.Legs == true)
            {
                boolean = true;
            }
        }

        anim.SetBool("Appears", boolean);
    }
}
