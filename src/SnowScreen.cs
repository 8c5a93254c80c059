/*
 * Turns the player's life into a snow overlay. It triggers stage animations by life band and fades
 * the sprite toward `blank` at a lit camp, or toward `a` elsewhere.
 */
using UnityEngine;

public class SnowScreen : MonoBehaviour
{
    public GameObject player;

    public Animator anim;

    public SpriteRenderer sr;
    public Color blank;
    public Color a;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetFloat("Life", player.GetComponent<Player>().life);

        // Bands: 50–75 → "1", 25–50 → "2", under 25 → "3", over 75 → "start". At exactly 75
        // nothing fires.
        if(player.GetComponent<Player>().life < 75 && player.GetComponent<Player>().life >=50)
        {
            anim.SetTrigger("1");
        }

        if (player.GetComponent<Player>().life < 50 && player.GetComponent<Player>().life >= 25)
        {
            anim.SetTrigger("2");
        }

        if (player.GetComponent<Player>().life < 25)
        {
            anim.SetTrigger("3");
        }

        else if (player.GetComponent<Player>().life > 75)
            anim.SetTrigger("start");



        if(player.GetComponent<Player>().onCamp == true)
        {
            sr.color = Color.Lerp(sr.color, blank, Time.deltaTime * 2);
            // The animation resets only once the lerp has reached `blank` exactly.
            if(sr.color == blank)
                anim.Play("0");
        }

        else
        {
            if (sr.color != a)
                sr.color = Color.Lerp(sr.color, a, Time.deltaTime * 2);
        }
    }
}
