/*
 * Drives the player in a climbing game: each frame, unless the game is paused, over or on the
 * character page, it reads a touch or mouse press to charge a jump, releases the charge as an
 * upward impulse, and slides the pivot sideways at a speed set by the platform underfoot. The
 * height is fed to scoring. Collision callbacks handle landing, springs, treadmills, presents and
 * game over, while a separate side trigger flips direction through ChangeDirection. Character
 * models are spawned as children of this object and swapped on presents, with a short slow motion
 * that SlowMotionRecover eases back each frame. Shared state such as status, score and owned
 * characters lives on GameMaster.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class PlayerBehaviour : MonoBehaviour
{
	/// <summary>
	/// Sideways speeds in units per second; on a treadmill Fast or Slow is picked by whether the
	/// belt runs with or against the current direction.
	/// </summary>
	private const float movementSpeed_Normal = 4f;
	private const float movementSpeed_Fast = 8f;
	private const float movementSpeed_Slow = 1f;
	/// <summary>
	/// Extra sideways speed added to movementSpeed while airborne; it is cleared on landing.
	/// </summary>
	private const float movementSpeed_Jump = 3f;
	
	/// <summary>
	/// Charging starts at Min and rises by PerSec each second, so the cap of 39 is reached after
	/// (39 - 26) / 13 = 1 second of holding; a spring adds 10 on release, so a spring jump can
	/// reach 49.
	/// </summary>
	private const float jumpPower_Max = 39f;
	private const float jumpPower_Min = 26f;
	private const float jumpPower_PerSec = 13f;
	private const float jumpPower_Spring = 10f;
	
	/// <summary>
	/// Lowest vertical velocity allowed; LimitDropSpeed clamps faster falls to it.
	/// </summary>
	private const float dropSpeed_Max = -40f;
	
	public Transform playerPivotPoint;
	public Transform particlePos;
	public Transform direction_Left;
	public Transform direction_Right;
	public GameObject particleChargeEffect;
	public GameObject landingParticle;
	public GameObject pauseMenu;
	public GameObject pauseButton;
	public GameObject highScoreObject;
	public GameObject gameoverMenu;
	public GameObject characterButton;
	public GameObject characerPage;
	public Color chargingColor;
	public GameObject particlePrefab;
	public GameObject coinExplodePrefab;
	public AudioSource my_Audio;
	public AudioClip audio_PresentExplode;
	public AudioClip audio_GameOver;
	public AudioClip jump;
	public AudioClip audio_SpringJump;
	public AudioClip audio_SpringUp;
	public AudioClip audio_ChargeJump;
	public AudioClip audio_ChargeJumpLoop;
	public AudioClip audio_Step1;
	public AudioClip audio_Step2;
    public Transform moveUpPivot;
    public LayerMask layer_UI;
	public List<GameObject> allCharacter;
	public AudioSource backgroundMusic;
	public Animation TitleAnimation;
	
	/// <summary>
	/// Assigned in Start so other scripts can reach the live player; only this class can set it.
	/// </summary>
	private static PlayerBehaviour m_Instance;
	public static PlayerBehaviour instance {
		get {
			return m_Instance;
		}
		private set{
			m_Instance = value;
		}
	}
	
	/// <summary>
	/// Lets JumpingUp skip the first frame after a jump: Jump zeroes the velocity and adds the
	/// impulse, so before physics steps velocity.y can still read 0 and would end the rise at once.
	/// </summary>
	private bool ignoreInitialJump = true;

	private float movementSpeed = movementSpeed_Normal;
	private bool directionIsLeft = false;
	private bool isJumpingUp = false;
	private bool isJumping = false;
	private bool onSpringPlatform = false;
	private bool chargingJump = false;
	private float particleTimer = 0f;
	/// <summary>
	/// Seconds until the next footstep; reset to 0.3 after each step and set to 0 on landing so a
	/// step sounds right away.
	/// </summary>
	private float stepSoundTimer = 0.3f;
	/// <summary>
	/// Cooldown after a direction flip so a second wall trigger from the same contact cannot flip
	/// the player back.
	/// </summary>
	private float preventCollisionTimer = 0f;
	private GameObject currentCharacter;
	private int currentCharacterNum;
	private Animation characterAnimation;
	private GameObject currentSpringPlatform;
	private bool inTreadmill = false;
	private bool mousePressOnce = false;
	private float jumpSpeed = 0f;
	private Rigidbody playerRigidbody;
	private bool gameIsStart;
	private bool gameIsPause = false;
	/// <summary>
	/// Velocity kept by GamePause and written back by GameUnpause.
	/// </summary>
	private Vector3 pauseVelocity;
	/// <summary>
	/// Charged impulse; it only grows while chargingJump is true and is zeroed after each release.
	/// </summary>
	private float jumpPower = 0;

	void Start()
	{
		// The singleton is set first, before the rest of Start reads GameMaster and spawns the
		// model.
		instance = this;
		GameMaster.instance.GameIsOver = false;
		GameMaster.instance.GameIsStart = false;
		playerRigidbody = transform.GetComponent<Rigidbody>();
		backgroundMusic = BackgroundMusicController.instance.GetAudioSource();
		allCharacter = GameMaster.instance.AllCharacterList();
		string characterChoice = GameMaster.instance.CurrentCharacter;
		
		// With Random, a random owned name is picked and mapped by name to its index in
		// allCharacter; otherwise the saved name is searched directly.
		if (characterChoice == "Random") {
			List<string> ownedCharacter = GameMaster.instance.ownedCharacter;
			if (ownedCharacter.Count >= 1) {
				currentCharacterNum = Random.Range(0, ownedCharacter.Count);
				for (int i = 0; i < allCharacter.Count; i++) {
					if (allCharacter[i].name == ownedCharacter[currentCharacterNum]) {
						currentCharacterNum = i;
						break;
					}
				}
			}
		} else {
			for (int i = 0; i < allCharacter.Count; i++) {
				if (allCharacter[i].name == characterChoice) {
					currentCharacterNum = i;
					break;
				}
			}
		}
		

		// A non-negative StartingCharacter overrides either choice.
		if (GameMaster.instance.StartingCharacter >= 0) {
			currentCharacterNum = GameMaster.instance.StartingCharacter;
		}
		GameObject player = (GameObject) Instantiate(allCharacter[currentCharacterNum], new Vector3(0f, 1.3f, 2f), transform.rotation);
		player.transform.parent = transform;
		player.name = allCharacter[currentCharacterNum].name;
		// The model is placed at local y of -1 under this object; ChangeCharacter uses the same
		// offset.
		player.transform.localPosition = new Vector3(player.transform.localPosition.x, -1f, player.transform.localPosition.z);
		currentCharacter = player;
		GameMaster.instance.CurrentCharacterInUsed = player.name;
		characterAnimation = player.GetComponent<Animation>();
		gameIsStart = false;
		// ResetGame removes both handlers when a restart is raised.
		GameMaster.GameRestartEvent += ResetGame;
		GameMaster.InCharacterPageEvent += ToCharacterPage;
	}
	
	void Update()
	{
		// Runs before the gameplay check so that reaching the score threshold can switch the UI
		// into the in-game state.
		ReadyToStartGame();
		// All gameplay steps freeze while paused, after game over and on the character page; the
		// back button below is still read.
		if(!gameIsPause && !GameMaster.instance.GameIsOver && GameMaster.instance.GameStatus != GameMaster.GamePlayStatus.CharacterPage){
			TouchController();
			MouseController();
			PlayerMoveSide();
			PlayerRotate();
			SlowMotionRecover();
			LimitDropSpeed();
			ParticleFunction();
			ChargingJump();
			PreventChangeDirection();
			JumpingUp();
			SteppingSound();
			Scoring.instance.ScoreCounting(transform.position.y);
		}
		AndroidBackButton();
	}
	
	void SteppingSound()
	{
		// Footsteps only count down while grounded; in the air the timer keeps its value.
		if (isJumping) {
			return;
		}
		if (GameMaster.instance.GameStatus != GameMaster.GamePlayStatus.GameOver) {
			stepSoundTimer -= Time.deltaTime;
		}
		if (stepSoundTimer <= 0f) {
			stepSoundTimer = 0.3f;
			// Picks one of two step clips at random each 0.3 seconds of scaled time.
			if (Random.Range(0, 2) == 0) {
				my_Audio.PlayOneShot(audio_Step1);
			} else {
				my_Audio.PlayOneShot(audio_Step2);
			}
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if (GameMaster.instance.GameStatus == GameMaster.GamePlayStatus.GameOver) {
			return;
		}

		if (col.gameObject.tag == "Wall") {

		} else if (col.gameObject.tag == "Platform") {
			// A platform contact counts as a landing only once the rise is over, so touching a
			// platform on the way up does not land the player.
			if (!isJumpingUp && isJumping) {
				characterAnimation.Play("My_jump_03");
				stepSoundTimer = 0f;
				isJumping = false;
				movementSpeed = movementSpeed_Normal;
				jumpSpeed = 0f;
				Instantiate(landingParticle, transform.position, Quaternion.identity);
			}
			// Only one spring stays armed: the previous one plays its release animation before the
			// new one is stored for Jump to fire.
			if(col.gameObject.name == "platform_spring"){
				onSpringPlatform = true;
				if (currentSpringPlatform != null) {
					currentSpringPlatform.GetComponent<Animation>().Play("animation_02");
					currentSpringPlatform = null;
				}
				currentSpringPlatform = col.gameObject;
				currentSpringPlatform.GetComponent<Animation>().Play("animation_01");
			} else {
				onSpringPlatform = false;
				if (currentSpringPlatform != null) {
					currentSpringPlatform.GetComponent<Animation>().Play("animation_02");
					currentSpringPlatform = null;
				}
			}

			if(col.gameObject.name == "platform_treadmill_C" || col.gameObject.name == "platform_treadmill_L" || col.gameObject.name == "platform_treadmill_R"){
				inTreadmill = true;
				bool isTurned = false;
				bool isMirrored = false;
				// A treadmill counts as turned when its yaw is between 90 and 270 degrees and as
				// mirrored when its world x scale is negative. When both or neither hold, moving
				// left is fast and moving right is slow, otherwise the reverse. Example: yaw 180
				// with x scale 1 is turned but not mirrored, so moving right gives speed 8.
				if(col.gameObject.transform.eulerAngles.y > 90f && col.gameObject.transform.eulerAngles.y < 270f){
					isTurned = true;
				}
				if(col.gameObject.transform.lossyScale.x < 0){
					isMirrored = true;
				}
				if (isTurned == isMirrored) {
					if (directionIsLeft) {
    					movementSpeed = movementSpeed_Fast;
    				} else {
    					movementSpeed = movementSpeed_Slow;
    				}
				} else {
					if (directionIsLeft) {
    					movementSpeed = movementSpeed_Slow;
    				} else {
    					movementSpeed = movementSpeed_Fast;
    				}
				}
			} else if (!isJumpingUp) {
				movementSpeed = movementSpeed_Normal;
			}
		}
	}
	void OnCollisionExit(Collision col)
	{ 
		// Only the flag is cleared; the treadmill speed stays until the next landing or direction
		// flip.
		if(col.gameObject.name == "platform_treadmill_C" || col.gameObject.name == "platform_treadmill_L" || col.gameObject.name == "platform_treadmill_R"){
			inTreadmill = false;
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Wall") {
			
		}else if (other.tag == "Rotate Trigger") {
			// A present is taken only when its controller says it can still be redeemed.
			if (other.name == "platform_present" && other.GetComponent<PlatformPresentController>().CanRedeem()) {
				GetPresent();
			}
		} else if (other.name == "Dead Line") {
			
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters.Add("Score", GameMaster.instance.CurrentScore.ToString());
			FlurryAnalytics.logEvent ("Game Over", parameters, false);
			gameoverMenu.SetActive(true);
			GameMaster.instance.GameStatus = GameMaster.GamePlayStatus.GameOver;
			my_Audio.Stop();
			my_Audio.PlayOneShot(audio_GameOver);
			chargingJump = false;
			isJumping = false;
			isJumpingUp = false;
			GameMaster.instance.GameIsOver = true;
			pauseButton.SetActive(false);
			Destroy(currentCharacter);
			highScoreObject.SetActive(true);
			// Once the best score is at least 50, the native plugin is asked to prompt for a store
			// review.
			if (GameMaster.instance.HighestScore >= 50) {
				EtceteraAndroid.askForReview(1, 0, 72, "Do you like this game?", "Please review the game if you do!", false);
			}
		} 
		
	}
	
	void OnTriggerExit(Collider other)
	{ 

	}

	/// <summary>
	/// Called by the side trigger on a wall hit. On a treadmill a flip swaps Fast and Slow, since
	/// the belt now runs the other way relative to the player; the 0.025 second cooldown blocks a
	/// second flip from the same contact.
	/// </summary>
	public void ChangeDirection(){
		if ( preventCollisionTimer > 0f) {
			return;
		}
		if (inTreadmill) {
			if (movementSpeed == movementSpeed_Fast) {
				movementSpeed = movementSpeed_Slow;
			} else if (movementSpeed == movementSpeed_Slow) {
				movementSpeed = movementSpeed_Fast;
			}
		}
		directionIsLeft = !directionIsLeft;
		preventCollisionTimer = 0.025f;
	}

	void PreventChangeDirection()
	{
		// Counts the flip cooldown down with scaled time.
		if (preventCollisionTimer > 0f) {
			preventCollisionTimer -= Time.deltaTime;
		}
	}

	void GetPresent()
	{
		// Rolls 0 to 99: below 25 swaps to another owned character, otherwise coins burst and time
		// slows.
		int chance = Random.Range(0, 100);

		FlurryAnalytics.logEvent ("Get Present", false);
		
		// With one or no owned character the roll is forced to 99, so no swap is tried.
		if(GameMaster.instance.ownedCharacter.Count <= 1){
			chance = 99;
		}
		
		if(chance < 25){
			ChangeCharacter(-1);
			FlurryAnalytics.logEvent ("Present Change Character", false);
		} else {
			Instantiate(coinExplodePrefab, transform.position, Quaternion.identity);
			SlowMotion();
			my_Audio.PlayOneShot(audio_PresentExplode);
			FlurryAnalytics.logEvent ("Present Give Coins", false);
		}
	}

	void JumpingUp()
	{
		// Ends the rise at the apex, once vertical velocity is no longer positive, and plays the
		// fall animation; from then on a platform contact can land the player.
		if(isJumpingUp){
			if (ignoreInitialJump) {
				ignoreInitialJump = false;
				return;
			}
			
			if(playerRigidbody.velocity.y <= 0f){
				isJumpingUp = false;
				characterAnimation.Play("My_jump_02");
			}
		}
	}
	
	void PlayerMoveSide()
	{
		// Moves playerPivotPoint by ground speed plus jump bonus; airborne at normal speed this
		// gives 4 + 3 = 7 units per second.
		if(!directionIsLeft){
			playerPivotPoint.Translate(Vector3.right * (movementSpeed + jumpSpeed) * Time.deltaTime);
		} else {
			playerPivotPoint.Translate(Vector3.left * (movementSpeed + jumpSpeed) * Time.deltaTime);
		}
	}

	void PlayerRotate()
	{
		// Blends halfway toward the target facing each frame, so a turn settles over a few frames
		// instead of snapping.
		if(directionIsLeft){
			currentCharacter.transform.rotation = Quaternion.Lerp(currentCharacter.transform.rotation, direction_Left.rotation, 0.5f);
		} else {
			currentCharacter.transform.rotation = Quaternion.Lerp(currentCharacter.transform.rotation, direction_Right.rotation, 0.5f);
		}
	}

	void LimitDropSpeed()
	{
		// Clamps only the y component, keeping sideways velocity as it is.
		if (playerRigidbody.velocity.y < dropSpeed_Max) {
			Vector3 pVelocity = playerRigidbody.velocity;
			playerRigidbody.velocity = new Vector3(pVelocity.x, dropSpeed_Max, pVelocity.z);
		}
	}
	

	void TouchController()
	{
		// Only the first touch counts: its start begins a charge and its end releases the jump.
		if(Input.touchCount > 0){
			switch (Input.GetTouch(0).phase) {
				case TouchPhase.Began:
					BeginCharge();
					break;		
				
				case TouchPhase.Moved:
					
					break;			
				
				case TouchPhase.Ended:
					Jump();
					break;
			}
		}
	}

	void MouseController()
	{
		if(Input.GetMouseButtonDown(0)){
			// mousePressOnce stops a second press from starting a new charge before the button is
			// released.
			if(!mousePressOnce){
				BeginCharge();
				mousePressOnce = true;
			}
		} else if(Input.GetMouseButtonUp(0)){
			Jump();
			mousePressOnce = false;
		}
	}
	
	void ReadyToStartGame()
	{
		// Play counts as started once the score reaches 2; gameIsStart makes the switch to InGame,
		// the logging and the UI change happen only once.
		if(!gameIsStart){
			if(GameMaster.instance.CurrentScore >= 2){
				characterButton.SetActive(false);
				Debug.Log("current characer : " + GameMaster.instance.CurrentCharacter);
				
				Dictionary<string, string> parameters = new Dictionary<string, string>();
				parameters.Add("Character Used", GameMaster.instance.CurrentCharacter);
				FlurryAnalytics.logEvent ("Start Game", parameters, false);
				
				gameIsStart = true;
				GameMaster.instance.GameIsStart = true;
				pauseButton.SetActive(true);
				GameMaster.instance.GameStatus = GameMaster.GamePlayStatus.InGame;
			}
		}
	}
	
	void BeginCharge()
	{
        // A press whose screen ray hits the UI layer within 1000 units is left to the UI and
        // starts no charge.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000, layer_UI))
        {
            return;
        }

		// The charge starts with a one-shot clip; ChargingJump swaps in the looping clip once this
		// one ends.
		my_Audio.clip = audio_ChargeJump;
		my_Audio.loop = false;
		my_Audio.Play();
		chargingJump = true;
		jumpPower = jumpPower_Min;
		particleChargeEffect.SetActive(true);
		currentCharacter.GetComponent<PlayerBlinkController>().SetBlinking(true);
	}

	void ChargingJump()
	{
		if (chargingJump) {
			if(!my_Audio.isPlaying){
				my_Audio.clip = audio_ChargeJumpLoop;
				my_Audio.Play();
				my_Audio.loop = true;
			}
			// Power grows with scaled time; at the cap the blink controller switches to its max
			// colour.
			jumpPower += jumpPower_PerSec * Time.deltaTime;

			if (jumpPower >= jumpPower_Max) {
				currentCharacter.GetComponent<PlayerBlinkController>().PowerMax();
				jumpPower = jumpPower_Max;
			}
		}
	}

	void ParticleFunction()
	{
		particleTimer += Time.deltaTime;

		// Spawns a trail particle every quarter second of scaled time at one tenth scale, turned
		// 180 degrees about y when facing left.
		if (particleTimer > 0.25f) {
			particleTimer = 0f;
			GameObject particle = (GameObject) Instantiate(particlePrefab, particlePos.position, particlePos.rotation);
			particle.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			if (directionIsLeft) {
				particle.transform.Rotate(0f, 180f, 0f);
			} else {
				particle.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			}
		}
	}

	void Jump()
	{
		// Releasing while already airborne only cancels the charge and jumps nothing.
		if (chargingJump) {
			if (jumpPower > 0f) {
				particleChargeEffect.SetActive(false);
				currentCharacter.GetComponent<PlayerBlinkController>().SetBlinking(false);
				
				my_Audio.Stop();
				chargingJump = false;
				ignoreInitialJump = true;
				
				if(isJumping){
					jumpPower = 0f;
					return;
				}

				// An armed spring adds 10 to the impulse and is consumed, so it cannot boost a
				// second jump.
				if (onSpringPlatform && currentSpringPlatform != null) {
					jumpPower += jumpPower_Spring;
					currentSpringPlatform.GetComponent<Animation>().Play("animation_03");
					my_Audio.PlayOneShot(audio_SpringJump);
					currentSpringPlatform = null;
				}

				// A full charge, including one pushed past the cap by a spring, plays the
				// character's random sound.
				if (jumpPower >= jumpPower_Max) {
					currentCharacter.GetComponent<CharacterRandomEffect>().PlayRandomSound();
				}
				jumpSpeed = movementSpeed_Jump;
				// Velocity is zeroed first so the jump does not depend on the current fall; a
				// half-second hold gives 26 + 13 * 0.5 = 32.5.
				playerRigidbody.velocity = Vector3.zero;
				playerRigidbody.AddForce(Vector3.up * jumpPower, ForceMode.Impulse);
				jumpPower = 0f;
				my_Audio.PlayOneShot(jump);
				characterAnimation.Play("My_jump_01");
				isJumpingUp = true;
				isJumping = true;
			}
		}
	}
	
	/// <summary>
	/// -1 picks a random owned character other than the current one; any other value is an index
	/// into allCharacter. The choice is saved as the preference only outside a run. The new model
	/// takes the old one's place, keeps blinking if a charge is in progress, and slow motion
	/// follows.
	/// </summary>
	public void ChangeCharacter(int characterNum)
	{
		if (characterNum == -1) {
			if (GameMaster.instance.GameStatus != GameMaster.GamePlayStatus.InGame) {
				GameMaster.instance.CurrentCharacter = "Random";
			}
			List<string> ownedCharacter = GameMaster.instance.ownedCharacter;
			if (ownedCharacter.Count >= 1) {
				
				characterNum = Random.Range(0, ownedCharacter.Count);
				
				// Rerolls until the name differs from the current model; with one owned character
				// the loop breaks after one roll.
				while (currentCharacter.name == ownedCharacter[characterNum]) {
					characterNum = Random.Range(0, ownedCharacter.Count);
					if (ownedCharacter.Count <= 1) {
						break;
					}
				}
				
				for (int i = 0; i < allCharacter.Count; i++) {
					if (allCharacter[i].name == ownedCharacter[characterNum]) {
						characterNum = i;
						break;
					}
				}
			}
		} else {
			if (GameMaster.instance.GameStatus != GameMaster.GamePlayStatus.InGame) {
				GameMaster.instance.CurrentCharacter = allCharacter[characterNum].name;
			}
		}
		
		GameObject player = (GameObject) Instantiate(allCharacter[characterNum], currentCharacter.transform.position, currentCharacter.transform.rotation);
		player.transform.parent = transform;
		player.transform.localPosition = new Vector3(player.transform.localPosition.x, -1f, player.transform.localPosition.z);
		player.name = allCharacter[characterNum].name;
		Destroy(currentCharacter);
		currentCharacter = player;
		GameMaster.instance.CurrentCharacterInUsed = player.name;
		characterAnimation = player.GetComponent<Animation>();
		currentCharacterNum = characterNum;
		if (chargingJump) {
			currentCharacter.GetComponent<PlayerBlinkController>().SetBlinking(true);
		}
		
		SlowMotion();
	}
	
	void SlowMotion()
	{
		// Only during a run: drops time scale to 0.08 and matches both audio pitches to it.
		if(GameMaster.instance.GameStatus == GameMaster.GamePlayStatus.InGame){
			Time.timeScale = 0.08f;
			my_Audio.pitch = Time.timeScale;
            backgroundMusic.pitch = Time.timeScale;
		}
	}
	
	void SlowMotionRecover()
	{
		if (Time.timeScale < 1) {
			// Grows by six times its own value per second of scaled time, so recovery starts
			// slowly and speeds up: from 0.08, a 0.02 second step gives 0.08 + 0.08 * 6 * 0.02 =
			// 0.0896.
			Time.timeScale += Time.timeScale * 6f * Time.deltaTime;
			if (Time.timeScale > 1f) {
				Time.timeScale = 1f;
			}
			my_Audio.pitch = Time.timeScale;
            backgroundMusic.pitch = Time.timeScale;
		}
	}
	
	void ToCharacterPage()
	{
		characerPage.SetActive(true);
	}
	
	void ResetGame()
	{
		// A restart only unsubscribes this instance from the static events.
		GameMaster.GameRestartEvent -= ResetGame;
		GameMaster.InCharacterPageEvent -= ToCharacterPage;
	}
	
	public void GamePause()
	{
		Debug.Log("Player GamePause");
		gameIsPause = true;
		pauseMenu.SetActive(true);
		// Freezes the body by turning off gravity and zeroing velocity, keeping the old velocity
		// for GameUnpause.
		playerRigidbody.useGravity = false;
		pauseVelocity = playerRigidbody.velocity;
		playerRigidbody.velocity = Vector3.zero;
		pauseButton.SetActive(false);
	}
	
	public void GameUnpause()
	{
		Debug.Log("Player GameUnpause");
		gameIsPause = false;
		pauseMenu.SetActive(false);
		playerRigidbody.useGravity = true;
		// A zero saved velocity is not written back; the stored value is then cleared.
		if (pauseVelocity != Vector3.zero) {
			playerRigidbody.velocity = pauseVelocity;
		}
		pauseVelocity = Vector3.zero;
		pauseButton.SetActive(true);
	}
	
	public void AndroidBackButton()
	{
		// In Unity the Escape key is Android's back button; a running game is paused before the
		// quit prompt, whose answer arrives in alertButtonClickedEvent.
		if (Input.GetKeyDown(KeyCode.Escape)){
			if(GameMaster.instance.GameStatus == GameMaster.GamePlayStatus.InGame){
				GameMaster.instance.PauseGame = true;
			}
			EtceteraAndroid.showAlert("Quit Game", "Do you want to quit game?", "Yes", "No");
		}
	}
	
	void alertButtonClickedEvent( string positiveButton )
	{
		GuiTextDebug.debug( "alertButtonClickedEvent: " + positiveButton );
		// Quits only when the positive button label is Yes.
		if(positiveButton == "Yes")
		Application.Quit();
	}
	
	void OnEnable()
	{
	    // The alert handler is attached while enabled and removed in OnDisable.
	    EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
	}
	
	
	void OnDisable()
	{
	    EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
	}

	void OnGUI()
	{
		
	}

}
