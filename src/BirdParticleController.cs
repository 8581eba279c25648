/*
 * Turns off a particle system's emission once two seconds have passed since updates began, then
 * destroys the parent game object after seven seconds.
 */
using UnityEngine;

public class BirdParticleController : MonoBehaviour
{
    const float particleTime = 2;

    public ParticleSystem particle_System;
    float particle_Timer;
    float generatorTimer;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        this.particle_Timer += Time.deltaTime;
        // Because this is an else-if, the destroy check only runs on frames where the first branch
        // fails; once emission has been turned off near 2 seconds, that happens every frame, so
        // the destroy fires after 7.
        if (this.particle_Timer > particleTime && this.particle_System.enableEmission) {
            this.particle_System.enableEmission = false;
        }
        else if (this.particle_Timer > 7) {
            Destroy(this.transform.parent.gameObject);
        }
    }

    void ParticleGenerator()
    {
        this.generatorTimer += Time.deltaTime;

        if (this.generatorTimer > 8) {
            int rand = Random.Range(0, 100);
            if (rand > 80) {
            }
        }
    }
}
