/*
 * Runs the capsule box screen around GachaponController. After FinishInAnimation the box plays an
 * attention clip at random intervals, and a tap in the middle half of the screen calls Draw, which
 * plays the click clip. FinishClickAnimation then draws a character, hides the box and shows the
 * result buttons. BuyAgain restores the box with a new random colour for the next draw.
 */
using UnityEngine;
using System.Collections.Generic;

public class GachaponBoxController : MonoBehaviour {

	public GameObject button_Pick;
	public GameObject button_Draw;
	public GameObject button_BuyAgain;
	public GameObject button_BuyAgainGrey;
	public GameObject button_Share;
	public GameObject gacha_Box;
	public GameObject gacha_Highlight1;
	public GameObject gacha_Highlight2;
	public Transform flash;
	public AudioSource gachapon_Audio;
	public GachaponController gachaController;
	public GUIStyle transparentStyle;
	
	public Material color_Body;
	public Material color_Top;
	public List<BoxColor> boxColor;
	
	private bool startAttention;
	private float attentionLoopTimer;
	// Use this for initialization
	void Start () {
		// Writing to the shared materials recolours every renderer that uses them.
		int randomColor = Random.Range(0,boxColor.Count);
		
		color_Body.color = boxColor[randomColor].color_Body;
		color_Top.color = boxColor[randomColor].color_Top;
	}
	
	// Update is called once per frame
	void Update () {
		if(startAttention){
			AttentionAnimation();
		}
	}
	
	void FinishInAnimation(){
		startAttention = true;
	}
	
	void FinishClickAnimation(){
		PlayerPrefs.SetInt("StartAskingReview",1);
		button_Pick.SetActive(true);
		button_Share.SetActive(true);
		gachaController.DrawRandomCharacter();
		// The draw has already spent its coins here, so Buy Again is offered only if another 1000
		// remain.
		if(GameMaster.instance.CurrentCoin >= 1000){
			button_BuyAgain.SetActive(true);
			button_BuyAgainGrey.SetActive(false);
		}else{
			button_BuyAgain.SetActive(false);
			button_BuyAgainGrey.SetActive(true);
		}
		GetComponent<Animation>().Play("Gachapon_In");
		// Speed 0 holds the in clip still until BuyAgain sets it back to 1.
		GetComponent<Animation>()["Gachapon_In"].speed = 0;
		gacha_Box.SetActive(false);
		gacha_Highlight1.SetActive(false);
		gacha_Highlight2.SetActive(false);
	}
	
	void AttentionAnimation(){
		attentionLoopTimer -= Time.deltaTime;
		if(attentionLoopTimer <= 0){
			GetComponent<Animation>().Play("attention");
			// The timer starts at 0, so the first attention clip plays at once; later ones follow
			// after 0 to 2.5 seconds.
			attentionLoopTimer = Random.Range(0f,2.5f);
		}
	}
	
	public void BuyAgain()
	{
		gacha_Box.SetActive(true);
		gacha_Highlight1.SetActive(true);
		gacha_Highlight2.SetActive(true);
		gachaController.BuyAgain();
		flash.localScale = new Vector3(0,0,0);
		transform.localScale = new Vector3(1,1,1);
		
		button_Pick.SetActive(false);
		button_BuyAgain.SetActive(false);
		button_BuyAgainGrey.SetActive(false);
		button_Share.SetActive(false);
		button_Draw.SetActive(true);
		
		int randomColor = Random.Range(0,boxColor.Count);
		
		color_Body.color = boxColor[randomColor].color_Body;
		color_Top.color = boxColor[randomColor].color_Top;
		
		GetComponent<Animation>()["Gachapon_In"].speed = 1;
	}
	
	public void Draw()
	{
		// Taps count only while the attention loop runs, so taps before the in animation finishes
		// or after a draw are ignored.
		if(startAttention){
			startAttention = false;
			button_Draw.SetActive(false);
			GetComponent<Animation>().Play("Gachapon_Click2");
			if(!GameMaster.instance.MuteSound){
				gachapon_Audio.Play();
			}
		}
	}
	
	[System.Serializable]
	public class BoxColor{
		public Color color_Body;
		public Color color_Top;
	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(0,Screen.height * 0.25f, Screen.width, Screen.height * 0.5f),string.Empty,transparentStyle))
		{
			Draw();
		}
	}
	
}
