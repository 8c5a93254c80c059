/*
 * Loads the scene named NewLevel once `delay` seconds have passed. It uses a coroutine started in
 * Start, counted in scaled game time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartSceneAfterTime : MonoBehaviour
{
    public float delay;
    public string NewLevel;  

 
    // Use this for initialization
    void Start()
    {
        StartCoroutine(LoadLevelAfterDelay(delay));
    }
    IEnumerator LoadLevelAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene(NewLevel);
    }
}
