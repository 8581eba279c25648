/*
 * Drives focus on the character page: each slot that enters this trigger collider becomes the
 * focused one. The new slot takes focus from the old one and plays its animation if owned. The buy
 * or pick icon, the owned count and a cloned name object are updated to match. The slot named
 * "dice" stands for a random pick. GameMaster's pick, purchase and purchase-complete events are
 * handled only while the page is enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class SelectCharacterFocusScript : MonoBehaviour {
	
	public Transform focusPoint, namingPos, descriptionPos;
	public AudioSource scroll_AudioSource;
	public AudioClip scroll_Sound;
	public GameObject transactionBackground;

	GameObject onFocusObject;
	List<string> ownedCharacter;
	List<GameObject> characterNaming;
	GameObject previousNameObject;
	bool firstInPage = true;
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		firstInPage = true;

		// Handlers are added here and removed in OnDisable, so each enable leaves one handler per
		// event.
		GameMaster.CharacterPickEvent += CharacterPicked;
		GameMaster.CharacterPurchaseEvent += CharacterPurchase;
		GameMaster.PurchaseCompleteEvent += PurchaseComplete;
		//if fist time focus on player, then play player animation
		if(onFocusObject != null && onFocusObject.name != "dice" && onFocusObject.GetComponent<CharacterSlotController>().IsOwned){
			onFocusObject.transform.GetChild(0).GetComponent<Animation>().Play();
		}

		ownedCharacter = GameMaster.instance.ownedCharacter;
		characterNaming = GameMaster.instance.allCharacterNaming;

	}

	void OnDisable(){
		//instead of maintaining all naming as prefab
		//we clone the character name only when need
		//and destory it when charcater page is disable
		GameMaster.CharacterPickEvent -= CharacterPicked;
		GameMaster.CharacterPurchaseEvent -= CharacterPurchase;
		GameMaster.PurchaseCompleteEvent -= PurchaseComplete;

		if(previousNameObject != null){
			Destroy(previousNameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other){
		// The first slot to enter after enabling is the starting focus, so it plays no scroll
		// sound.
		if(firstInPage){
			firstInPage = false;
		} else {
			if(!GameMaster.instance.MuteSound){ 
				scroll_AudioSource.PlayOneShot(scroll_Sound);
			}
		}

		

		//deactivate previous onFocusObject 
		if(onFocusObject != null){
			onFocusObject.GetComponent<CharacterSlotController>().LoseFocus();
			if(onFocusObject.name != "dice"){
				onFocusObject.transform.GetChild(0).GetComponent<Animation>().Stop();
			}
		}
		//focus on new character
		other.GetComponent<CharacterSlotController>().OnFocus(focusPoint.position);
		if(other.GetComponent<CharacterSlotController>().IsOwned && other.name != "dice"){
			other.transform.GetChild(0).GetComponent<Animation>().Play();
		}
		//record current focus on character
		onFocusObject = other.gameObject;


		// Unowned characters show the buy icon, and the loop below switches to the pick icon when
		// the child's name is in the owned list.
		if(!other.GetComponent<CharacterSlotController>().IsOwned && other.name != "dice"){
			CharacterSlotGenerator.instance.ChangeBuyIcon(true);
		} 

		//change current character number
		if(other.name != "dice"){

			string otherName = other.transform.GetChild(0).name;

			for(int i =0; i < ownedCharacter.Count; i++){
				
				if(ownedCharacter[i] == otherName){
					CharacterSlotGenerator.instance.ChangeBuyIcon(false);
					break;
				} 
			}
			// Slot names are list indexes set by CharacterSlotGenerator, so they parse back to
			// numbers.
			CurrentCharacterNumber.instance.ChangeCurrentCharacterNumber(int.Parse(other.name) + 1);
		} else {
			CurrentCharacterNumber.instance.ChangeCurrentCharacterNumber(-1);
			CharacterSlotGenerator.instance.ChangeBuyIcon(false);
		}
		//Change Character Name
		if(previousNameObject != null){
			Destroy(previousNameObject);
		}



		if(other.name != "dice"){
			previousNameObject = (GameObject)Instantiate(characterNaming[int.Parse(other.name)]);
		} else {
			// The dice slot uses the last entry of the naming list.
			previousNameObject = (GameObject)Instantiate(characterNaming[characterNaming.Count-1]);
		}


		previousNameObject.transform.position = namingPos.position;
		previousNameObject.transform.eulerAngles = new Vector3(0,340,0);
		previousNameObject.transform.localScale = new Vector3(0.1f,0.1f,0.1f);

	}

	void CharacterPicked(){
		Dictionary<string,string> pickInfo = new Dictionary<string, string>();

		//change current playing character	

		if(onFocusObject.name == "dice"){
			CharacterSlotGenerator.instance.CharacterChanged("Random");
			pickInfo.Add("Picked","Random");
		} else {
			// The child's name is the character's prefab name, which CharacterChanged looks up.
			pickInfo.Add("Picked",onFocusObject.transform.GetChild(0).name);
			CharacterSlotGenerator.instance.CharacterChanged(onFocusObject.transform.GetChild(0).name);
		}

		FlurryAnalytics.logEvent("Pick Character", pickInfo, false);
		
	}

	void CharacterPurchase(){
		// Buys the focused character, which is the slot's first child.
		GameMaster.instance.PurchaseCharacter(onFocusObject.transform.GetChild(0).gameObject);	
	}

	void PurchaseComplete(bool success){
		if(success){
			CharacterSlotGenerator.instance.ChangeBuyIcon(false);
			// Reloads the owned list from GameMaster, so later focus checks see the new character.
			ownedCharacter = GameMaster.instance.ownedCharacter;
			Debug.Log("PurchaseComplete get back owned Character");
			for(int i = 0; i < ownedCharacter.Count; i++){
				Debug.Log("own : " + ownedCharacter[i]);
			}
		}
	}
}
