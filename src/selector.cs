/*
 * Runs a two-option menu: down selects option 2, up selects option 1, and Space confirms. In
 * gameover mode it revives the player at the last campfire or loads StartMenu. In menu mode it
 * loads FirstScreen or quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class selector : MonoBehaviour
{
    public GameObject option1;
    public GameObject option2;

    public AudioSource audioSource;

    /// <summary>
    /// nothingBelow and nothingAbove make the click play only when the selection actually moves.
    /// Pressing down twice plays it once.
    /// </summary>
    private bool oneIsSelected = true;
    private bool keyIsPressed = false;
    private bool nothingBelow = true;
    private bool nothingAbove = false;

    public options opciones;

    public GameObject player;
    public GameObject cam;

    public GameObject snow;

    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
        option1.SetActive(true);
        option2.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        processInput();

        if (!oneIsSelected)
        {
            option1.SetActive(false);
            option2.SetActive(true);
            if (keyIsPressed && nothingBelow)
            {
                audioSource.PlayOneShot(audioSource.clip, 0.7f);
                nothingBelow = false;
                nothingAbove = true;
            }
        }
        else
        {
            option1.SetActive(true);
            option2.SetActive(false);
            if (keyIsPressed && nothingAbove)
            {
                audioSource.PlayOneShot(audioSource.clip, 0.7f);
                nothingAbove = false;
                nothingBelow = true;
            }
        }

        if(opciones == options.gameover)
        {
            if (oneIsSelected && Input.GetKeyDown(KeyCode.Space))
            {
                // Needs ActualCampFire set, so the player must have entered a FireCamp trigger
                // first. Player and camera go 1 unit above it, and the camera keeps its own z.
                player.transform.position = new Vector2(player.GetComponent<Player>().ActualCampFire.transform.position.x, player.GetComponent<Player>().ActualCampFire.transform.position.y + 1);
                cam.transform.position = new Vector3(player.GetComponent<Player>().ActualCampFire.transform.position.x, player.GetComponent<Player>().ActualCampFire.transform.position.y + 1,cam.transform.position.z);
                player.GetComponent<Player>().life = 100;
                player.GetComponent<Player>().dead = false;
                player.GetComponent<Player>().canMove = true;
                player.GetComponent<Animator>().Play("Falling");
                anim.SetTrigger("Dissapear");
            }

            if (!oneIsSelected && Input.GetKeyDown(KeyCode.Space))
                SceneManager.LoadScene("StartMenu");

        }

        if(opciones ==  options.menu)
        {
            if(oneIsSelected && Input.GetKeyDown(KeyCode.Space))
            {
                SceneManager.LoadScene("FirstScreen");
            }

            if (!oneIsSelected && Input.GetKeyDown(KeyCode.Space))
            {
                Application.Quit();
            }
        }

        // Cleared every frame so the sound logic above sees a press on its key-down frame only.
        keyIsPressed = false;
    }

    private void processInput()
    {
        // "down" and "up" are the arrow keys by Unity key name.
        if (Input.GetKeyDown("down"))
        {
            oneIsSelected = false;
            keyIsPressed = true;
        }

        if (Input.GetKeyDown("up"))
        {
            oneIsSelected = true;
            keyIsPressed = true;
        }
    }

    public enum options { gameover, menu};
}
