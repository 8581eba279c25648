/*
 * Keeps a vertical stack of platforms by taking pooled platform objects out of per-level lists and
 * placing each at the previous one's End Point. When a trigger on this object touches a platform,
 * it goes back into its level's list and is hidden. Each recycle may first unlock the next level
 * and recompute spawn chances from the current score, then spawns a replacement. Platforms are
 * moved between the level lists and allUsedPlatform, not instantiated.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatformGenerator : MonoBehaviour
{
    [System.Serializable]
    public class AllPlatform
    {
        public string name;
        public List<GameObject> platform = new List<GameObject>();
        public int unlockScore;
        public int startingChance;  //the chance to spawn this level of platform
        public int maxChance;       //the max chance of spawning this level of platform
        [HideInInspector]
        public int level;
        /// <summary>
        /// A percentage compared with Random.Range(0, 100) in RandomLevel; it starts at
        /// startingChance and grows with score up to maxChance.
        /// </summary>
        [HideInInspector]
        public float currentChance = 0;
    }

    /// <summary>
    /// Records which level a spawned platform came from so RecyclePlatform can return it to that
    /// list.
    /// </summary>
    public class UsedPlatform
    {
        public GameObject platform;
        public int level;
    }

    public List<AllPlatform> allLevel;
    /// <summary>
    /// Y position for the next platform; after each spawn it becomes that platform's End Point
    /// height.
    /// </summary>
    float nextPlatformPosY = 12;

    public List<GameObject> idlePlatform = new List<GameObject>();
    public List<GameObject> usingPlatform = new List<GameObject>();

    int nextUnlockLevel = 1;        //new level unlock
    List<UsedPlatform> allUsedPlatform = new List<UsedPlatform>();

    void Start()
    {
        for (int i = 0; i < allLevel.Count; i++) {
            allLevel[i].level = i;
            allLevel[i].currentChance = allLevel[i].startingChance;
        }

        this.AddRandomPlatform();
        this.AddRandomPlatform();
        this.AddRandomPlatform();
        this.AddRandomPlatform();
        this.AddRandomPlatform();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void AddRandomPlatform()
    {
        int selectedLevel = this.RandomLevel();
        int randPlatform = Random.Range(0, this.allLevel[selectedLevel].platform.Count);
        GameObject currentPlatform = this.allLevel[selectedLevel].platform[randPlatform];

        // Taking the object out of its level list marks it as in use; it goes back only through
        // RecyclePlatform.
        this.allLevel[selectedLevel].platform.RemoveAt(randPlatform);

        UsedPlatform newUsedPlatform = new UsedPlatform();

        newUsedPlatform.platform = currentPlatform;
        newUsedPlatform.level = this.allLevel[selectedLevel].level;

        this.allUsedPlatform.Add(newUsedPlatform);

        //spawn the platform
        currentPlatform.transform.position = new Vector3(0, this.nextPlatformPosY, 0);
        currentPlatform.transform.eulerAngles = new Vector3(0, 0, 0);

        // Half the time the platform is mirrored by flipping its x scale.
        if (Random.Range(0, 2) == 0) {
            currentPlatform.transform.localScale = new Vector3(1, 1, 1);
        }
        else {
            currentPlatform.transform.localScale = new Vector3(-1, 1, 1);
        }

        currentPlatform.SetActive(true);

        //find end point position y to spawn next platform.
        this.nextPlatformPosY = currentPlatform.transform.FindChild("End Point").position.y;
    }

    int RandomLevel()
    {
        // Tries unlocked levels from the highest down, each with its own currentChance roll; with
        // levels 0 and 1 unlocked and level 1 at 30, level 1 wins 30% of the time, otherwise level
        // 0 rolls, and if every roll fails level 0 is returned.
        for (int l = this.nextUnlockLevel - 1; l >= 0; l--) {
            if (this.allLevel[l].platform.Count <= 0) {
                continue;
            }

            int randChance = Random.Range(0, 100);

            if (randChance < this.allLevel[l].currentChance) {
                return l;
            }
            else {
                continue;
            }
        }

        return 0;
    }

    void CheckUnlockNewLevel()
    {
        // Unlocks at most one level per call, and only when a further level exists and the score
        // has reached its unlockScore.
        if (this.allLevel.Count > this.nextUnlockLevel) {
            int currentScore = GameMaster.instance.CurrentScore;

            if (currentScore >= this.allLevel[this.nextUnlockLevel].unlockScore) {
                this.nextUnlockLevel++;
            }
        }
    }

    void CalculatePlatformSpawnChance()
    {
        int currentScore = GameMaster.instance.CurrentScore;
        int distanceFromUnlock;

        for (int i = 0; i < this.allLevel.Count; i++) {
            if (this.allLevel[i].unlockScore > currentScore) {
                continue;
            }

            // Chance rises one point per five score past unlock, with integer division:
            // startingChance 20, unlockScore 50 and score 73 give 23/5 = 4, so 24, then capped at
            // maxChance.
            distanceFromUnlock = currentScore - this.allLevel[i].unlockScore;
            distanceFromUnlock /= 5;

            this.allLevel[i].currentChance = this.allLevel[i].startingChance + distanceFromUnlock;

            if (this.allLevel[i].currentChance > this.allLevel[i].maxChance) {
                this.allLevel[i].currentChance = this.allLevel[i].maxChance;
            }
        }
    }

    void RecyclePlatform(GameObject recycleObj)
    {
        Debug.Log("RecyclePlatform : " + recycleObj.name);

        // Unlocking and recalculating before the replacement spawn lets a newly reached level be
        // picked in this same call.
        CheckUnlockNewLevel();
        CalculatePlatformSpawnChance();

        // Objects with no matching record are ignored; returning straight after RemoveAt stops the
        // loop from continuing over the shortened list.
        for (int i = 0; i < this.allUsedPlatform.Count; i++) {
            if (this.allUsedPlatform[i].platform == recycleObj) {
                for (int j = 0; j < this.allLevel.Count; j++) {
                    if (this.allLevel[j].level == this.allUsedPlatform[i].level) {
                        this.allLevel[j].platform.Add(this.allUsedPlatform[i].platform);
                        this.allUsedPlatform[i].platform.SetActive(false);

                        this.allUsedPlatform.RemoveAt(i);

                        AddRandomPlatform();

                        return;
                    }
                }
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // The tracked platform is the parent of the collider that enters the trigger.
        RecyclePlatform(col.transform.parent.gameObject);
    }

    void OnCollisionEnter(Collision col)
    {
    }
}
