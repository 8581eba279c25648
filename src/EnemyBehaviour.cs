/*
 * Walks a collectible sideways, lets the player pick it up for a coin, and removes it when its
 * timers run out. Update does nothing while the game is paused. Otherwise it runs the self-destroy
 * countdown every frame, then either walks and counts down the disappear timer or, once collected,
 * pulls the object to the coin collect point. ChangeDirection is called from wall contacts and
 * reverses the walk, and platform collisions set the speed on treadmills.
 */
using UnityEngine;

public class EnemyBehaviour : MonoBehaviour 
{
	public Transform enemyPivotPoint;
	public AudioSource my_Audio;
	public AudioClip coin_AudioClip;
	public Animation star_Animation;

	private bool directionIsLeft;
	private bool starTimeOut;

	private float movementSpeed = 4;

	private float CollectSpeed = 0.01f;
	private float dissappearTimer = 10;
	private float collectDissapearTimer = 2;
	public float autoSelfDestroyTimer = 20;

	public GameObject parentToDestroy;
	public EnemyCollisionTriggerBottom collisionTrigger;

	private bool inTreadmill;
	private float preventCollisionTimer;
	private float movementSpeed_Normal = 4;
	private float movementSpeed_Fast = 8;
	private float movementSpeed_Slow = 1;

	private GameObject collectPoint;
	public bool collected;
	// Use this for initialization
	void Start () 
	{
		// The three ranges do not overlap, so ChangeDirection can tell fast from slow by exact
		// equality.
		movementSpeed_Normal = Random.Range(3f,5f);
		movementSpeed_Fast = Random.Range(7f,9f);
		movementSpeed_Slow = Random.Range(0.5f,2.5f);

		collectPoint = GameObject.FindGameObjectWithTag("Coin Collect Point");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameMaster.instance.PauseGame == true)
		{
			return;
		}
		
		SelfDestroy();
		if(dissappearTimer <= 0)
		{
			// starTimeOut makes the fade start only once and shortens the self-destroy countdown
			// to 3 seconds; walking stops from here on.
			if(!starTimeOut)
			{
				starTimeOut = true;
				autoSelfDestroyTimer = 3;
				star_Animation.Play("Star_Dissappear");
			}
			return;
		}
		
		if(collected)
		{
			collectCoin();
		}else
		{
			enemyMoveSide();
			PreventChangeDirection();
			dissappearTimer -= Time.deltaTime;
		}
	}
	
	void enemyMoveSide()
	{
		if(!directionIsLeft)
		{
			enemyPivotPoint.Translate(Vector3.right * movementSpeed	* Time.deltaTime);
		}else
		{
			enemyPivotPoint.Translate(Vector3.left * movementSpeed	* Time.deltaTime);
		}
	}
	 
	void OnCollisionEnter( Collision col )
    {
		if(col.gameObject.tag == "Wall"){
		}else if(col.gameObject.tag == "Platform"){
			if(col.gameObject.name == "platform_treadmill_C" || 
				col.gameObject.name == "platform_treadmill_L" || 
				col.gameObject.name == "platform_treadmill_R"){
				
				
				inTreadmill = true;
				
				bool isTurned = false;
				bool isMirrored = false;
				
				// A yaw between 90 and 270 degrees counts as turned and a negative X scale as
				// mirrored; with neither or both, walking left is fast and right is slow, and
				// either one alone swaps that.
				if(col.gameObject.transform.eulerAngles.y > 90){
					if(col.gameObject.transform.eulerAngles.y < 270){
						isTurned = true;
					}
				}
				 
				if(col.gameObject.transform.lossyScale.x<0){
					isMirrored=true;
				}
				 
				if(isTurned == isMirrored){
					if(directionIsLeft){
						movementSpeed = movementSpeed_Fast;
					}else{
						movementSpeed = movementSpeed_Slow;
					}
					
				}else{
					if(directionIsLeft){
						movementSpeed = movementSpeed_Slow;
					}else{
						movementSpeed = movementSpeed_Fast;
					}
				}
			}else{
				movementSpeed = movementSpeed_Normal;
			}
		}
	}
	
	void OnTriggerEnter( Collider other )
	{
		if(other.gameObject.name == "PlayerCollider" && !collected)
		{
			if(GameMaster.instance.GameStatus == GameMaster.GamePlayStatus.GameOver)
			{
				return;
			}
			my_Audio.PlayOneShot(coin_AudioClip);
			
			
			collected = true;
			// Gravity is switched off so the body does not fall while collectCoin moves it, and
			// the bottom trigger stops toggling colliders.
			GetComponent<Rigidbody>().useGravity = false;
			CollectSpeed = 0.01f;
			collisionTrigger.Collected();
			Debug.Log("dissappearTimer : "+dissappearTimer);
		}else if(other.gameObject.name == "Coin Collect Point")
		{
			// Reaching the collect point trigger ends collection early; otherwise collectCoin pays
			// out after 2 seconds.
			CoinController.instance.AddCoin(1);
			Destroy(parentToDestroy);
			
		}
	}
	
	public void collectCoin()
	{
		// The Lerp fraction starts at 0.01 and grows by 1 per second, so after about 1 second it
		// reaches 1 and the object snaps onto the point.
		transform.position = Vector3.Lerp(transform.position, collectPoint.transform.position, CollectSpeed);
		CollectSpeed += 1 * Time.deltaTime;
		
		collectDissapearTimer -= Time.deltaTime;
		if(collectDissapearTimer <= 0)
		{
			CoinController.instance.AddCoin(1);
			Destroy(parentToDestroy);
		}
	}
	
	public void ChangeDirection()
	{
		// The 0.1-second lockout lets several wall callbacks in a row reverse the walk only once;
		// the timer counts down only while walking.
		if(preventCollisionTimer > 0)
		{
			return;
		}
		if(inTreadmill)
		{
			if(movementSpeed == movementSpeed_Fast)
			{
				movementSpeed = movementSpeed_Slow;
			}else if(movementSpeed == movementSpeed_Slow)
			{
				movementSpeed = movementSpeed_Fast;
			}
		}
		directionIsLeft = !directionIsLeft;
		preventCollisionTimer = 0.1f;
	}
	
	void PreventChangeDirection()
	{
		if(preventCollisionTimer > 0)
		{
			preventCollisionTimer-=Time.deltaTime;
		}
	}
	
	void SelfDestroy()
	{
		autoSelfDestroyTimer -=Time.deltaTime;
		if(autoSelfDestroyTimer <= 0)
		{
			Destroy(parentToDestroy);
		}
	}
}
