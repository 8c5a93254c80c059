using UnityEngine;
using UnityEngine.SceneManagement;

public class final : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
     
    }
   private void gotofinal() 
   {
        // Loads by name, so FinalScene must be in Build Settings.
        SceneManager.LoadScene("FinalScene");
        
   }
}
