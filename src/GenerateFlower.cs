using UnityEngine;

public class GenerateFlower : MonoBehaviour {
	
	
	public GameObject flowerPrefab;
	
	void Start () {
	
		if(Random.Range(0, 20) <= 0)
		{
			GameObject _instanceFlower;
		
			_instanceFlower = Instantiate(flowerPrefab, this.transform.position, this.transform.rotation) as GameObject;
			_instanceFlower.transform.parent = this.transform;
		}
	
	}
}
