using UnityEngine;

public class CloseToDeath : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Destroy()
    {
        // Qualified with GameObject because this class's own Destroy hides Object.Destroy.
        GameObject.Destroy(gameObject);
    }
}
