/*
 * When the player's collider enters and the clip isn't already running, plays a rotation clip; on
 * a 1-in-11 roll it also spawns a heart prefab and plays this object's audio unless sound is
 * muted.
 */
using UnityEngine;

public class PlatformRotation : MonoBehaviour
{
    public Animation rotateAnimation;
    public GameObject currencyHeartPrefab;

    void OnTriggerEnter(Collider other)
    {
        if (!this.rotateAnimation.isPlaying) {
            if (other.name == "PlayerCollider") {
                this.rotateAnimation.Play("Take 001");

                // Random.Range(0, 11) yields 0 to 10, so this holds only for 0.
                if (Random.Range(0, 11) <= 0) {
                    if (this.currencyHeartPrefab != null) {
                        GameObject.Instantiate(this.currencyHeartPrefab, this.transform.position, Quaternion.identity);
                    }

                    if (!GameMaster.instance.MuteSound) {
                        this.transform.GetComponent<AudioSource>().Play();
                    }
                }
            }
        }
    }
}
