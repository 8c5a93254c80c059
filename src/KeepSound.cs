/*
 * Keeps one sound object alive across scene loads; a later copy finds `instance` already set in
 * Awake and destroys its own GameObject.
 */
using UnityEngine;

public class KeepSound : MonoBehaviour
{
    private static KeepSound instance = null;
    public static KeepSound Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
}
