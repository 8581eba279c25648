/*
 * Counts frames over windows of just over a second and draws the last count as a label.
 */
using UnityEngine;

public class FPSDisplayScript : MonoBehaviour
{
    private float windowStart;
    public int fps;
    public int lastFPS;
    public GUIStyle textStyle;

    private void Start()
    {
        this.windowStart = Time.time;
        // Persists across scenes; Time.time does not reset on load, so the window carries on.
        DontDestroyOnLoad(this);
    }

    private void Update()
    {
        if (Time.time - this.windowStart <= 1f)
        {
            this.fps++;
        }
        else
        {
            // The +1 counts the frame that closes the window: 59 frames inside plus this one
            // reports 60.
            this.lastFPS = this.fps + 1;
            this.windowStart = Time.time;
            this.fps = 0;
        }
    }

    private void OnGUI()
    {
        GUI.Label(new Rect(10f, 110f, 30f, 30f), string.Empty + this.lastFPS, this.textStyle);
    }
}
