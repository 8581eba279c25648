/*
 * Every eight seconds of unpaused play, draws 0 to 99 and spawns a bird at the world origin when
 * the draw exceeds 80, a 19 percent chance.
 */
using UnityEngine;

public class BackgroundObjectController : MonoBehaviour {
	
	public GameObject particle_Bird_Prefab;
	
	float generatorTimer;
	
	void Start () {
	
	}
	
	void Update () {
		ParticleGenerator ();
	}
	
	void ParticleGenerator(){
		generatorTimer += Time.deltaTime;
		
		// The timer keeps running while paused, so the draw happens on the first unpaused frame
		// once eight seconds have passed.
		if(generatorTimer > 8 && GameMaster.instance.PauseGame == false){
			int randomInt = Random.Range(0, 100);
			
			if(randomInt > 80){
				Instantiate(particle_Bird_Prefab, Vector3.zero, Quaternion.identity);	
			}
			
			generatorTimer = 0;
		}
	}
	
	void OnGUI () {
	}
}
