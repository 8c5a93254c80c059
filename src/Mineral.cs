using UnityEngine;
using UnityEngine.UI;

public class Mineral : MonoBehaviour
{
    public Text contador;
    public GameObject player;
    public Color colorful;
    public Color empty;

    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // Below one mineral the counter fades toward empty, otherwise toward colorful, easing a
        // share of the gap each frame scaled by speed.
        if (player.GetComponent<Player>().MineralCount < 1)
            contador.color = Color.Lerp(contador.color, empty, speed * Time.deltaTime);
        else
            contador.color = Color.Lerp(contador.color, colorful, speed * Time.deltaTime);
        contador.text = player.GetComponent<Player>().MineralCount.ToString();

    }
}
