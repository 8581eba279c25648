using UnityEngine;

public class DestroyAfterScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

		// Removes the object once the score passes 10.
		if(GameMaster.instance.CurrentScore > 10){
			Destroy(this.gameObject);
		}
	
	}
}
