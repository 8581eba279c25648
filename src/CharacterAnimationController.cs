using UnityEngine;

public class CharacterAnimationController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void WalkAnimation(){
		this.gameObject.GetComponent<Animation>().Play("My_walk");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
