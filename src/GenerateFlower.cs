/*
 * Gives each object this is attached to a one-in-twenty chance to spawn a flower as its child.
 */
using UnityEngine;

public class GenerateFlower : MonoBehaviour {
	
	
	public GameObject flowerPrefab;
	
	void Start () {
	
		// Integer Random.Range excludes 20, so only 0 out of 0 to 19 passes.
		if(Random.Range(0, 20) <= 0)
		{
			GameObject flower = Instantiate(flowerPrefab, this.transform.position, this.transform.rotation) as GameObject;
			flower.transform.parent = this.transform;
		}
	
	}
}
