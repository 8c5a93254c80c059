/*
 * Types fullText onto this object's text one character per delay, then optionally types lastPhrase
 * into phrase the same way; Update watches the shared sceneEnded flag and shows continueTo02 once
 * typing finishes.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class textWriter : MonoBehaviour
{
    public TextMeshProUGUI continueTo02;
    public TextMeshProUGUI phrase;
    public float delay = 0.1f;

    public bool isThereSecondPhrase;

    public string fullText;
    public string lastPhrase;

    bool firstTextEnded = false;

    private string currentText = "";
    private string currentPhrase = "";

    private bool sceneEnded = false;

    private void Start()
    {
        StartCoroutine(ShowText());
    }

    IEnumerator ShowText()
    {
        // The bound includes Length so the last step shows the whole string; "Hi" gives "", "H",
        // "Hi", three steps.
        for (int i = 0; i <= fullText.Length; i++)
        {
            currentText = fullText.Substring(0, i);
            GetComponent<TextMeshProUGUI>().text = currentText;
            yield return new WaitForSeconds(delay);
        }
        // The second phrase starts only after the first is fully shown.
        if (isThereSecondPhrase) StartCoroutine(ShowLastPhrase());
        else sceneEnded = true;
    }

    IEnumerator ShowLastPhrase()
    {
        for (int i = 0; i <= lastPhrase.Length; i++)
        {
            currentPhrase = lastPhrase.Substring(0, i);
            phrase.text = currentPhrase;
            yield return new WaitForSeconds(delay);
        }
        sceneEnded = true;
    }
    private void Update()
    {
        // Once set, this reactivates the object every frame.
        if(sceneEnded == true)
        {
            continueTo02.gameObject.SetActive(true);
        }
    }
}
