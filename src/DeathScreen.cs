using UnityEngine;

public class DeathScreen : MonoBehaviour
{
    public GameObject options;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Shows the options panel; dissapear hides it again.
    /// </summary>
    public void option()
    {
        options.SetActive(true);
    }
    public void dissapear()
    {
        options.SetActive(false);
    }
}
