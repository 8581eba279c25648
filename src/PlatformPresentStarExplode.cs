/*
 * Groups a burst of stars: Start finds the object tagged Coin Collect Point, StartCollectStar
 * sends every listed star toward it, and the group destroys itself five seconds after updates
 * begin.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformPresentStarExplode : MonoBehaviour
{
    public List<PlatformPresentStarBehaviour> allStar;

    GameObject collectPoint;
    float autoDestroyTimer = 5f;

    // Use this for initialization
    void Start()
    {
        this.collectPoint = GameObject.FindGameObjectWithTag("Coin Collect Point");
    }

    // Update is called once per frame
    void Update()
    {
        AutoSelfDestroy();
    }

    public void StartCollectStar()
    {
        for (int i = 0; i < this.allStar.Count; i++) {
            this.allStar[i].StartCollecting(this.collectPoint);
        }
    }

    void AutoSelfDestroy()
    {
        this.autoDestroyTimer -= Time.deltaTime;
        if (this.autoDestroyTimer <= 0) {
            Destroy(gameObject);
        }
    }
}
