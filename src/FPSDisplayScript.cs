using UnityEngine;

public class FPSDisplayScript : MonoBehaviour
{
    private float timeA;
    public int fps;
    public int lastFPS;
    public GUIStyle textStyle;

    private void Start()
    {
        this.timeA = Time.timeSinceLevelLoad;
        // Persists across scenes; because timeSinceLevelLoad resets on load, the window restarts
        // with the new level.
        DontDestroyOnLoad(this);
    }

    private void Update()
    {
        // Counts frames within each one-second window, then shows that count plus one.
        if (Time.timeSinceLevelLoad - this.timeA <= 1f)
        {
            this.fps++;
        }
        else
        {
            this.lastFPS = this.fps + 1;
            this.timeA = Time.timeSinceLevelLoad;
            this.fps = 0;
        }
    }

    private void OnGUI()
    {
        // Drawn every GUI pass at a fixed position, showing the previous window's count.
        GUI.Label(new Rect(10f, 110f, 30f, 30f), string.Empty + this.lastFPS, this.textStyle);
    }
}
