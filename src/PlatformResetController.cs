/*
 * Rerolls a platform's presents each time it is enabled. Awake deactivates the object so it starts
 * hidden. Each OnEnable picks one present, with presentSpawnChance percent odds, to reset as
 * closed, and sets all others to normal.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformResetController : MonoBehaviour
{
    public List<GameObject> presentToRandom;
    public int presentSpawnChance;

    void Awake()
    {
        this.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        RandomPresent();
    }

    void RandomPresent()
    {
        if (this.presentToRandom.Count == 0) {
            return;
        }

        bool isOpenPresent = false;
        int openPresentIndex = -1;

        if (Random.Range(0, 100) < this.presentSpawnChance) {
            isOpenPresent = true;
        }

        if (isOpenPresent) {
            // With no pick, openPresentIndex stays -1, which matches no index, so every present is
            // set to normal.
            openPresentIndex = Random.Range(0, this.presentToRandom.Count);
        }

        for (int i = 0; i < this.presentToRandom.Count; i++) {
            if (i != openPresentIndex) {
                this.presentToRandom[i].GetComponent<PlatformPresentController>().SetToNormalPlatform();
            }
            else {
                this.presentToRandom[i].GetComponent<PlatformPresentController>().ResetPresent();
            }
        }
    }
}
