/*
 * Shows in a UI Text how many frames were counted during each second of unscaled time, so
 * Time.timeScale does not affect the reading.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowFPS : MonoBehaviour
{
    public Text text;

    private int frames = 0;

    private float lastSecBegin = 0;

    void Start()
    {
        lastSecBegin = Time.unscaledTime;
    }

    void Show()
    {
        text.text = "fps: " + frames;
    }

    // Update is called once per frame
    void Update()
    {
        // The frame that closes a second resets the count without counting itself, so each reading
        // counts only the frames after the previous reading.
        if(lastSecBegin + 1 <= Time.unscaledTime)
        {
            Show();
            frames = 0;
            lastSecBegin = Time.unscaledTime;
        }
        else
        {
            frames++;
        }
    }
}
