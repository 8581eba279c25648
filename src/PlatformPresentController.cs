/*
 * Drives a present platform's animations. While it is unredeemed, a looping clip replays at random
 * intervals. The open clip plays when the player's collider first enters, and turn plays on later
 * entries if nothing is running. ResetPresent and SetToNormalPlatform set the closed or
 * already-open state, and CanRedeem grants the present only once.
 */
using UnityEngine;

public class PlatformPresentController : MonoBehaviour
{
    public Animation rotateAnimation;
    bool hasRedeem;
    bool hasOpened;
    float loopingTimer;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!this.hasRedeem) {
            PresentLoopingAnimation();
        }
    }

    public void ResetPresent()
    {
        this.GetComponent<Animation>().Play("open");
        // Playing the clip and then zeroing its speed holds it at its start, so the present stays
        // closed until the player touches it.
        this.GetComponent<Animation>()["open"].speed = 0;
        this.hasRedeem = false;
        this.hasOpened = false;
    }

    public void SetToNormalPlatform()
    {
        this.GetComponent<Animation>().Play("open");
        // Jumping the open clip to 1 second shows it as already opened.
        this.GetComponent<Animation>()["open"].time = 1;
        this.hasRedeem = true;
        this.hasOpened = true;
    }

    public bool CanRedeem()
    {
        if (!this.hasRedeem) {
            // Marking it redeemed also stops the looping animation in Update.
            this.hasRedeem = true;
            return true;
        }
        else {
            return false;
        }
    }

    void PresentLoopingAnimation()
    {
        this.loopingTimer -= Time.deltaTime;

        if (this.loopingTimer <= 0) {
            this.GetComponent<Animation>().Play("looping_01");
            // The next loop waits a random 0 to 2.5 seconds.
            this.loopingTimer = Random.Range(0f, 2.5f);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "PlayerCollider") {
            if (!this.hasOpened) {
                this.GetComponent<Animation>().Play("open");
                this.GetComponent<Animation>()["open"].speed = 1;
                this.hasOpened = true;
            }
            else {
                if (!this.GetComponent<Animation>().isPlaying) {
                    this.GetComponent<Animation>().Play("turn");
                }
            }
        }
    }
}
