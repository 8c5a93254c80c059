using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TextFadeIn : MonoBehaviour
{
    public TextMeshProUGUI texr;
    public Text text;

    public Color a;
    public Color b;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame moves the color a share of the remaining gap toward b, so it eases in; either
        // text field may be left unset.
        if(texr && texr.color != b)
        {
            texr.color = Color.Lerp(texr.color, b, Time.deltaTime * 2);
        }

        if (text && text.color != b)
        {
            text.color = Color.Lerp(text.color, b, Time.deltaTime * 2);
        }
    }
}
