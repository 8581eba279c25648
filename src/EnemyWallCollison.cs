using UnityEngine;

public class EnemyWallCollison : MonoBehaviour {

	public EnemyBehaviour enemyBehaviour;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Both trigger and collision contacts with walls turn the coin; ChangeDirection's lockout
	/// absorbs the duplicate.
	/// </summary>
	void OnTriggerEnter( Collider other )
	{
		if(other.gameObject.tag == "Wall"){
			Debug.Log("other");
			enemyBehaviour.ChangeDirection();
		}
	}
	void OnCollisionEnter( Collision col )
    {
		if(col.gameObject.tag == "Wall"){
			Debug.Log("col");
			enemyBehaviour.ChangeDirection();
		}
	}
}
