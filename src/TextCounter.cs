using UnityEngine;
using UnityEngine.UI;

public class TextCounter : MonoBehaviour
{
    public Text text;

    // Start is called before the first frame update
    void Start()
    {
        
    }


    public void SetValue(string value)
    {
        // Falls back to a Text on this object when none is assigned in the inspector.
        if (!text)
            text = GetComponent<Text>();
        text.text = value;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
