using UnityEngine;

/// <summary>
/// Survives scene loads and removes itself after 5 seconds.
/// </summary>
public class CheeringSoundBehaviour : MonoBehaviour {

	float destroyTimer = 5;

	// Use this for initialization
	void Start () {
	
		DontDestroyOnLoad(gameObject);

	}
	
	// Update is called once per frame
	void Update () {

		destroyTimer -= Time.deltaTime;
		if(destroyTimer <= 0 ){
			Destroy(gameObject);
		}
	
	}
}
