using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuitGame : MonoBehaviour
{
    public float delay;
    IEnumerator QuitAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        Application.Quit();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Quits delay seconds after this object starts; in the editor Application.Quit does
        // nothing.
        StartCoroutine(QuitAfterDelay(delay));
    }
}
