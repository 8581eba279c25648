using UnityEngine;

public class PlatformTreadmillSlowMotion : MonoBehaviour
{
    public AudioSource thisAudio;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Matching pitch to timeScale makes the sound slow down and speed up along with the game.
        if (this.thisAudio.pitch != Time.timeScale) {
            this.thisAudio.pitch = Time.timeScale;
        }
    }
}
