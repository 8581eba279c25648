/*
 * Draws a random character for 1000 coins and shows it spinning beside its name label.
 * DrawRandomCharacter spends the coins, spawns the character prefab and the label at the same
 * random index, records the name in GameMaster and then checks ownership. A repeat shows Try
 * Again; a new character gets the New label, cheering, confetti, a place in the owned list and
 * achievement unlocks. BuyAgain stops the spin and destroys both spawned objects before the next
 * draw.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class GachaponController : MonoBehaviour {

	public Transform gachaSpawnPoint;
	public Transform namingPos;
	public GameObject font_New;
	public GameObject font_TryAgain;
	public GameObject cheeringSoundPrefab;
	public GameObject confettiPrefab;
	public Transform confettiPos;
	
	public GameObject topLeftCoin;
	
	private List<GameObject> allCharacter;
	private List<string> ownedCharacter;
	private List<GameObject> characterNaming;
	
	private string newCharacterName;
	private GameObject newCharacter;
	private GameObject previousCharacter;
	private GameObject previousFont;
	private bool startRotate;
	
	float rotateSpeed = 30;
	
	// Use this for initialization
	void Start () {
		allCharacter = GameMaster.instance.AllCharacterList();
		// Indexed in step with allCharacter: the label for allCharacter[i] must sit at
		// characterNaming[i].
		characterNaming = GameMaster.instance.allCharacterNaming;
		topLeftCoin.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(startRotate){
			CharacterRotate();
		}
	}

	public void DrawRandomCharacter()
	{
		// When UsedCoin(1000) returns false nothing is spawned and the previous result stays on
		// screen.
		if(!GameMaster.instance.UsedCoin(1000)){
			return;	
		}
		startRotate = true;
		rotateSpeed = 30;
		int random = Random.Range(0,allCharacter.Count);
		newCharacter = (GameObject)Instantiate(allCharacter[random], transform.position, Quaternion.identity);
		newCharacter.transform.parent = transform;
		newCharacter.transform.position = gachaSpawnPoint.position;
		newCharacter.transform.localScale = new Vector3(2,2,2);
		newCharacterName = allCharacter[random].name;
		
		previousCharacter = newCharacter;
		
		GameObject characterNamingInstance = (GameObject)Instantiate(characterNaming[random]);
		characterNamingInstance.transform.position = namingPos.position;
		characterNamingInstance.transform.eulerAngles = new Vector3(0,340,0);
		characterNamingInstance.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		
		previousFont = characterNamingInstance;
		
		GameMaster.instance.CurrentGachaCharacter = newCharacterName;
		
		CheckIfOwned();
	}
	
	void CharacterRotate()
	{
		// rotateSpeed is degrees per frame; it falls by 35 per second from 30 to its floor of 2 in
		// about 0.8 seconds.
		newCharacter.transform.Rotate(Vector3.down * rotateSpeed);
		rotateSpeed -= 35 * Time.deltaTime ;
		if(rotateSpeed <= 2)
		{
			rotateSpeed = 2;
		}
	}
	
	public void BuyAgain(){
		// Stopping the spin first keeps CharacterRotate from touching the destroyed character.
		startRotate = false;
		font_New.SetActive(false);
		font_TryAgain.SetActive(false);
		Destroy(previousCharacter);
		Destroy(previousFont);
	}
	
	void CheckIfOwned()
	{
		ownedCharacter = GameMaster.instance.OwnedCharacter();
		
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("character",newCharacterName);
		
		for (int i = 0; i < ownedCharacter.Count; i++)
		{
			// Ownership is matched by prefab name; a match logs isOwned true and returns before
			// any reward.
			if (ownedCharacter[i] == newCharacterName){
				font_New.SetActive(false);
				font_TryAgain.SetActive(true);
				parameters.Add("isOwned","true");
				FlurryAnalytics.logEvent("Gachapon", parameters,false);
				return;
			}
		}
		parameters.Add("isOwned","false");
		FlurryAnalytics.logEvent("Gachapon", parameters,false);
		if(!GameMaster.instance.MuteSound){
			Instantiate(cheeringSoundPrefab,Vector3.zero, Quaternion.identity);
		}
		Instantiate(confettiPrefab,confettiPos.position, confettiPos.rotation);
		font_New.SetActive(true);
		font_TryAgain.SetActive(false);
		GameMaster.instance.AddNewCharacterToList(newCharacterName);
		
		PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_NEW_CHARACTER",true);
		
		// The count already includes the new character, so each reached threshold is unlocked
		// again on every later new character.
		if(GameMaster.instance.ownedCharacter.Count >= 5){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_5_CHARACTERS",true);
		}
		if(GameMaster.instance.ownedCharacter.Count >= 10){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_10_CHARACTERS",true);
		}
		if(GameMaster.instance.ownedCharacter.Count >= 20){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_20_CHARACTERS",true);
		}
		if(GameMaster.instance.ownedCharacter.Count >= 30){
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_30_CHARACTERS",true);
		}
		
	}
	
	void OnGUI()
	{
	}
}
