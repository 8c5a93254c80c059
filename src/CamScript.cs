using UnityEngine;

public class CamScript : MonoBehaviour
{
    public GameObject player;
    public Vector2 position;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs after Update so the camera follows where the player is this frame.
    /// </summary>
    void LateUpdate()
    {
        Vector2 value = player.transform.position;
        // Moves at most speed units per frame toward the player; z stays.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(value.x, value.y + 0.5f, transform.position.z), speed);
    }
}
