/*
 * Repositions and rescales a fixed set of scene objects once, at Start, according to the
 * aspect-ratio string held by GameMaster.instance. Each of the five recognised ratios has its own
 * block of literal local positions and scales for this object, the start, in-game, character,
 * credit, splash and game-over elements, plus a chase-buffer value written into
 * CameraBehaviour.instance. Nothing is computed from the screen size, so supporting another ratio
 * means adding a whole case with every entry. The 16:9 case is the only one that leaves both this
 * object and the game-over object at unit scale.
 */
using UnityEngine;

public class AdjustAspectRatio : MonoBehaviour {
	
	/// <summary>
	/// Every case of the switch writes to every one of these references, so all must be assigned in
	/// the Inspector; an empty one throws as soon as a recognised ratio is handled.
	/// </summary>
	public Transform characterButton;
	public Transform backgroundImage;
	public Transform tutorial;
	public Transform pauseButton;
	
	public Transform coinCollectPoint;
	public Transform currentScore;
	
	public Transform character_BackButton;
	public Transform character_BottomNumber;
	
	public Transform credit_BackButton;
	
	public Transform splashScreen;
	
	public Transform gameOverTransition;
	public Transform gameOver_Setting;
	public Transform gameOver_Leaderboard;
	public Transform gameOver_Share;
	
	/// <summary>
	/// Moved and scaled alongside the game-over buttons; in the 16:9 case it is reset to unit scale
	/// at the local origin.
	/// </summary>
	public Transform gameOver_ObjectToScale;
	
	void Start () {
		// The string must equal a case label exactly, for example "16:9"; there is no default, so
		// any other value leaves every transform and the chase buffer as the scene set them.
		// GameMaster.instance must already be assigned when this Start runs.
		switch(GameMaster.instance.aspectRatio)
		{
		case "4:3" :								//aspect ratio4:3
		{
			Debug.Log("aspect ratio is 4:3");
			//Main camera parent
			transform.localPosition = new Vector3(-0.08f, 1.75f, 2.25f);
			// Camera-parent scale grows with width: 0.75 here, then about 0.776, 0.889 and 0.941,
			// up to 1 at 16:9.
			transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
			
			//Start screen
			characterButton.localPosition = new Vector3(-6.13f, -8.62f, 228.97f);
			
			//Background
			backgroundImage.localScale = new Vector3(2.895071f, 2.895071f, 5.790142f);
			
			//In game logo
			tutorial.localScale = new Vector3(0.4237739f, 0.4237739f, 0.4237739f);
			// The tutorial's scale and position are identical in all five cases.
			tutorial.localPosition = new Vector3(-11.85f, 23.19f, 34.63f);

			//ingame ui
			pauseButton.localPosition = new Vector3(6.07f, 7.24f, 205.38f);
			
			//following coin and collecting coin
			coinCollectPoint.localPosition = new Vector3(-8.126f, 12.24241f, 305.6f);
			// Only the score's x changes between ratios, from 6.6 here down to 4.95 at 16:9; its y
			// and z stay 9.1 and 223.242.
			currentScore.localPosition = new Vector3(6.6f, 9.1f, 223.242f);
			
			// 4:3 is the only case that sets the chase buffer to 4; every other ratio sets 7.
			// CameraBehaviour.instance must exist before this Start runs.
			CameraBehaviour.instance.cameraChaseBuffer = 4f;
			
			// Character-menu back button and bottom number: x runs from about −5.2 here to about
			// −3.7 at 16:9, while y and z barely change.
			character_BackButton.localPosition = new Vector3(-5.193f, 7.219f, 0.164f);
			character_BottomNumber.localPosition = new Vector3(-5.13f, -7.489f, 0f);
			
			
			credit_BackButton.localPosition = new Vector3(-7.58f, 9.839f, 304.311f);
			
			//gameover buttons
			gameOver_Setting.localPosition = new Vector3(6.93f, -12.85f, 305.6f);
			// In every case the leaderboard and share buttons sit 3.87 apart in x (here −3.31 and
			// −7.18) at y −12.85 and z 305.6; only the settings button's distance from them
			// varies.
			gameOver_Leaderboard.localPosition = new Vector3(-3.31f, -12.85f, 305.6f);
			gameOver_Share.localPosition = new Vector3(-7.18f, -12.85f, 305.6f);
			
			// 1.333333 is the reciprocal of this case's 0.75 camera-parent scale (0.75 × 1.333333
			// ≈ 1); this is also the only case that leaves the z scale at 1 rather than matching x
			// and y.
			gameOver_ObjectToScale.localScale = new Vector3(1.333333f, 1.333333f, 1f);
			gameOver_ObjectToScale.localPosition = new Vector3(0f, 2f, 0f);
			
			//splash screen logo
			splashScreen.localPosition = new Vector3(-30.6f, 36.5f, 86.1f);
			// 4:3 is the only case with a splash scale of 0.25, and its transition below uses
			// 0.3333333; the other four cases use 0.42 for both.
			splashScreen.localScale = new Vector3(0.25f, 0.25f, 0.25f);
			
			//gameover transition
			gameOverTransition.localPosition = new Vector3(0.001419067f, -0.0166626f, 184.5871f);
			gameOverTransition.localScale = new Vector3(0.3333333f, 0.3333333f, 0.3333333f);
		}		
		break;
		case "3:2" :								//aspect ratio3:2
		{
			Debug.Log("aspect ratio is 3:2");
			// This and the later cases share the tutorial, splash-scale and game-over transition
			// values, so they differ mainly in the camera parent, the background and the x offsets
			// of buttons and score.
			transform.localPosition = new Vector3(-7.44f, 10.13f, 22.5f);
			transform.localScale = new Vector3(0.7763184f, 0.7763184f, 0.7763184f);
			
			//Start screen
			characterButton.localPosition = new Vector3(-5.33f, -8.7f, 228.92f);
			
			//Background
			backgroundImage.localScale = new Vector3(2.789796f, 2.789796f, 5.57959f);
			
			//In game logo
			tutorial.localScale = new Vector3(0.4237739f, 0.4237739f, 0.4237739f);
			tutorial.localPosition = new Vector3(-11.85f, 23.19f, 34.63f);
			
			//ingame ui
			pauseButton.localPosition = new Vector3(5.515f, 7.361f, 205.762f);
			
			//following coin and collecting coin
			coinCollectPoint.localPosition = new Vector3(-7.396f, 12.308f, 305.955f);
			currentScore.localPosition = new Vector3(5.911f, 9.1f, 223.242f);
			
			CameraBehaviour.instance.cameraChaseBuffer = 7f;
			
			//character menu
			character_BackButton.localPosition = new Vector3(-4.58f, 7.22f, 0.16f);
			character_BottomNumber.localPosition = new Vector3(-4.526f, -7.489f, 0f);
			
			//Credit scene
			credit_BackButton.localPosition = new Vector3(-6.5f, 9.84f, 304.31f);
			
			//gameover buttons
			gameOver_Setting.localPosition = new Vector3(6.14f, -12.85f, 305.6f);
			gameOver_Leaderboard.localPosition = new Vector3(-2.52f, -12.85f, 305.6f);
			gameOver_Share.localPosition = new Vector3(-6.39f, -12.85f, 305.6f);
			
			// Here and in the 16:10 and 17:10 cases the game-over object is scaled uniformly and
			// pushed back along z, −67.016 here, −45.75 at 16:10 and −27.78 at 17:10; the offset
			// shrinks as the camera-parent scale nears 1.
			gameOver_ObjectToScale.localScale = new Vector3(1.217112f, 1.217112f, 1.217112f);
			gameOver_ObjectToScale.localPosition = new Vector3(0.044966f, 2.2128f, -67.016f);
			
			//adjust splash screen logo
			splashScreen.localPosition = new Vector3(-30.4f, 39.2f, 86.1f);
			splashScreen.localScale = new Vector3(0.42f, 0.42f, 0.42f);
			
			//gameover transition
			gameOverTransition.localPosition = new Vector3(-0.06785583f, -0.03364563f, 215.3215f);
			// This transition position is shared by every case except 4:3.
			gameOverTransition.localScale = new Vector3(0.42f, 0.42f, 0.42f);
		}		
		break;
		case "16:10" :								//aspect ratio16:10
		{
			Debug.Log("aspect ratio is 16:10");
			transform.localPosition = new Vector3(-3.812f, 7.1f, 12.333f);
			
			// 16:10 keeps the 3:2 background scale of 2.789796 but raises the camera-parent scale
			// to 0.8886428.
			transform.localScale = new Vector3(0.8886428f, 0.8886428f, 0.8886428f);
			
			//Start screen
			characterButton.localPosition = new Vector3(-4.79f, -8.61f, 228.96f);
			
			//Background
			backgroundImage.localScale = new Vector3(2.789796f, 2.789796f, 5.57959f);
			
			//In game logo
			tutorial.localScale = new Vector3(0.4237739f, 0.4237739f, 0.4237739f);
			tutorial.localPosition = new Vector3(-11.85f, 23.19f, 34.63f);
			
			//ingame ui
			pauseButton.localPosition = new Vector3(5.14f, 7.4f, 205.89f);
			
			//following coin and collecting coin
			coinCollectPoint.localPosition = new Vector3(-6.97f, 12.26f, 305.808f);
			currentScore.localPosition = new Vector3(5.526f, 9.1f, 223.242f);
			
			CameraBehaviour.instance.cameraChaseBuffer = 7f;
			
			character_BackButton.localPosition = new Vector3(-4.26f, 7.22f, 0.164f);
			character_BottomNumber.localPosition = new Vector3(-4.225f, -7.489f, 0f);
			
			//Credit scene
			credit_BackButton.localPosition = new Vector3(-6f, 9.84f, 304.31f);
			
			//gameover buttons
			gameOver_Setting.localPosition = new Vector3(5.64f, -12.85f, 305.6f);
			gameOver_Leaderboard.localPosition = new Vector3(-2.07f, -12.85f, 305.6f);
			gameOver_Share.localPosition = new Vector3(-5.94f, -12.85f, 305.6f);
			
			gameOver_ObjectToScale.localScale = new Vector3(1.148219f, 1.148219f, 1.148219f);
			gameOver_ObjectToScale.localPosition = new Vector3(0.03f, 2f, -45.75f);
			
			//adjust splash screen logo
			splashScreen.localPosition = new Vector3(-30.4f, 39.2f, 86.1f);
			splashScreen.localScale = new Vector3(0.42f, 0.42f, 0.42f);
			
			//gameover transition
			gameOverTransition.localPosition = new Vector3(-0.06785583f, -0.03364563f, 215.3215f);
			gameOverTransition.localScale = new Vector3(0.42f, 0.42f, 0.42f);
		}		
		break;
		case "17:10" :								//aspect ratio17:10
		{
			Debug.Log("aspect ratio is 17:10");
			transform.localPosition = new Vector3(-2.12f, 6f, 7.89f);
			
			// 0.9409 lies between the 16:10 and 16:9 scales; the background drops to 2.68452, its
			// z kept at twice its x as in every case.
			transform.localScale = new Vector3(0.9409f, 0.9409f, 0.9409f);
			
			//Start screen
			characterButton.localPosition = new Vector3(-4.46f, -8.610004f, 228.97f);
			
			//Background
			backgroundImage.localScale = new Vector3(2.68452f, 2.68452f, 5.36904f);
			
			//In game logo
			tutorial.localScale = new Vector3(0.4237739f, 0.4237739f, 0.4237739f);
			tutorial.localPosition = new Vector3(-11.85f, 23.19f, 34.63f);
			
			//ingame ui
			pauseButton.localPosition = new Vector3(4.798f, 7.403f, 205.889f);
			
			//following coin and collecting coin
			coinCollectPoint.localPosition = new Vector3(-6.604f, 12.264f, 305.668f);
			currentScore.localPosition = new Vector3(5.157f, 9.1f, 223.242f);
			
			CameraBehaviour.instance.cameraChaseBuffer = 7f;
			
			character_BackButton.localPosition = new Vector3(-3.94f, 7.22f, 0.16f);
			character_BottomNumber.localPosition = new Vector3(-3.892f, -7.489f, 0f);
			
			//Credit scene
			credit_BackButton.localPosition = new Vector3(-5.56f, 9.84f, 304.31f);
			
			//gameover buttons
			gameOver_Setting.localPosition = new Vector3(5.25f, -12.85f, 305.6f);
			gameOver_Leaderboard.localPosition = new Vector3(-1.71f, -12.85f, 305.6f);
			gameOver_Share.localPosition = new Vector3(-5.58f, -12.85f, 305.6f);
			
			gameOver_ObjectToScale.localScale = new Vector3(1.09f, 1.09f, 1.09f);
			gameOver_ObjectToScale.localPosition = new Vector3(0f, 2f, -27.78f);
			
			//adjust splash screen logo
			splashScreen.localPosition = new Vector3(-30.4f, 39.1f, 86.1f);
			splashScreen.localScale = new Vector3(0.42f, 0.42f, 0.42f);
			
			//gameover transition
			gameOverTransition.localPosition = new Vector3(-0.06785583f, -0.03364563f, 215.3215f);
			gameOverTransition.localScale = new Vector3(0.42f, 0.42f, 0.42f);
		}		
		break;
		case "16:9" :								//aspect ratio16:9
		{	
			Debug.Log("aspect ratio is 16:9");
			transform.localPosition = new Vector3(-0.06723785f, 4.303589f, 2.538666f);
			
			// Unit scale; together with the game-over object's identity transform below, this
			// makes 16:9 the only case leaving both at scale 1.
			transform.localScale = new Vector3(1f, 1f, 1f);
			
			//Start screen
			characterButton.localPosition = new Vector3(-4.25f, -8.610004f, 228.97f);
			
			//Background
			backgroundImage.localScale = new Vector3(2.631883f, 2.631882f, 5.263765f);
			
			//In game logo
			tutorial.localScale = new Vector3(0.4237739f, 0.4237739f, 0.4237739f);
			tutorial.localPosition = new Vector3(-11.85f, 23.19f, 34.63f);
			
			//ingame ui
			pauseButton.localPosition = new Vector3(4.599f, 7.403f, 205.889f);
			
			//following coin and collecting coin
			coinCollectPoint.localPosition = new Vector3(-6.408974f, 12.24241f, 305.6f);
			currentScore.localPosition = new Vector3(4.95f, 9.1f, 223.242f);
			
			CameraBehaviour.instance.cameraChaseBuffer = 7f;
			
			character_BackButton.localPosition = new Vector3(-3.772f, 7.219f, 0.164f);
			character_BottomNumber.localPosition = new Vector3(-3.705f, -7.489f, 0f);
			
			//Credit scene
			credit_BackButton.localPosition = new Vector3(-5.303f, 9.839f, 304.311f);
			
			//gameover buttons
			gameOver_Setting.localPosition = new Vector3(5.33f, -12.85f, 305.6f);
			gameOver_Leaderboard.localPosition = new Vector3(-1.68f, -12.85f, 305.6f);
			gameOver_Share.localPosition = new Vector3(-5.55f, -12.85f, 305.6f);
			
			gameOver_ObjectToScale.localScale = new Vector3(1f, 1f, 1f);
			gameOver_ObjectToScale.localPosition = new Vector3(0f, 0f, 0f);
			
			//adjust splash screen logo
			splashScreen.localPosition = new Vector3(-30.4f, 39.1f, 86.1f);
			splashScreen.localScale = new Vector3(0.42f, 0.42f, 0.42f);
			
			//gameover transition
			gameOverTransition.localPosition = new Vector3(-0.06785583f, -0.03364563f, 215.3215f);
			gameOverTransition.localScale = new Vector3(0.42f, 0.42f, 0.42f);
		}		
		break;
		}//switch end
	}
	
	void Update () {
	
	}
}
