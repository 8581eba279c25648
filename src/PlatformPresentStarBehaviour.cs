/*
 * Moves a star toward a coin collection point after a delay, and awards coins when it touches an
 * object named Coin Collect Point. Start gives each star's rotation clip a random phase, and
 * StartCollecting adds a random 0 to 1 second to the base 0.5 second delay.
 */
using UnityEngine;

public class PlatformPresentStarBehaviour : MonoBehaviour
{
    public Animation starSelfRotateAnimation;
    public Vector2 coinRange;

    GameObject collectPoint;
    bool collecting;
    float collectTimer = 0.5f;
    float collectSpeed = 0.01f;

    // Use this for initialization
    void Start()
    {
        this.starSelfRotateAnimation["Take 001"].time = Random.Range(0f, this.starSelfRotateAnimation["Take 001"].clip.length);
    }

    // Update is called once per frame
    void Update()
    {
        Collecting();
    }

    public void StartCollecting(GameObject collectPointTemp)
    {
        this.collectTimer += Random.Range(0f, 1f);
        this.collecting = true;
        this.collectPoint = collectPointTemp;
    }

    void Collecting()
    {
        if (this.collecting) {
            this.collectTimer -= Time.deltaTime;

            if (this.collectTimer <= 0) {
                // The lerp factor grows by 1 per second, so the star starts by covering 1% of the
                // gap each frame and speeds up.
                this.transform.position = Vector3.Lerp(this.transform.position, collectPoint.transform.position, collectSpeed);
                this.collectSpeed += 1f * Time.deltaTime;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Coin Collect Point") {
            // Integer Random.Range excludes the upper bound, so a coinRange of (1, 5) gives 1 to 4
            // coins.
            CoinController.instance.AddCoin(Random.Range((int)coinRange.x, (int)coinRange.y));
            Destroy(gameObject);
        }
    }
}
