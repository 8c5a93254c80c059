/*
 * Shows which action is available from the player's proximity flags. Each frame it copies the
 * camp, mineral and wall flags from Player, puts the matching key sprite on the renderer and
 * drives the animator's "Z" bool from `all`.
 */
using UnityEngine;

public class HudDetect : MonoBehaviour
{
    public Sprite Z;
    public Sprite X;
    public Sprite C;

    public SpriteRenderer sr;

    public GameObject player;
    public Animator anim;

    public bool camp;
    public bool mineral;
    public bool wall;

    public bool all;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        camp = player.GetComponent<Player>().CampBool;
        mineral = player.GetComponent<Player>().MineralBool;
        wall = player.GetComponent<Player>().WallBool;

        if (camp == true)
        {
            sr.sprite = Z;
            all = true;
        }

        if(mineral == true)
        {
            sr.sprite = X;
            all = true;
        }

        // Later checks overwrite earlier sprites, so wall beats mineral beats camp. This else only
        // pairs with the wall check: with camp or mineral true and wall false, `all` keeps its
        // true from above.
        if(wall == true)
        {
            sr.sprite = C;
            all = true;
        }

        else if(camp == false && mineral == false && wall == false)
        {
            all = false;
        }
        anim.SetBool("Z", all);
    }
}
