/*
 * Loads the scene whose build index is set in indexScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitch : MonoBehaviour
{
   public int indexScene;
   public void ChangeScene()
   {
      SceneManager.LoadScene(indexScene);
   }
}
