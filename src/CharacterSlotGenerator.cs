/*
 * Builds the character page's row of slots from GameMaster's character list each time the page is
 * enabled, and destroys the row when the page is disabled. Each slot is named by its list index,
 * which SelectCharacterFocusScript parses back into an index. After building, the scroller is
 * moved to the current character. CharacterChanged maps a picked name back to an index for
 * PlayerBehaviour, then returns to the main menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterSlotGenerator : MonoBehaviour {

	public GameObject characterSlotPrefab;
	public GameObject icon_Buy, icon_Pick;
	public Transform focusPoint;
	public List<GameObject> allCharacter;
	public List<string> ownedCharacter;
	public CharacterScrollingController scrollingController;
	public GameObject characterPage;

	List<GameObject> previousSlot = new List<GameObject>();
	float rightSlotPos = 0;
	float distance = 1.5f;
	int slotOnBoard = 0;
	bool setFocus = true;

	Vector3 normalScale = new Vector3(0.5f,0.5f,0.5f);


	public static CharacterSlotGenerator instance{get; private set;}

	void Awake () {
		instance = this;
	}

	void Start () {

	}

	void OnEnable () {
		// Layout restarts at local x 0 because OnDisable has destroyed the old slots.
		rightSlotPos = 0;

		if(allCharacter.Count <= 0) allCharacter = GameMaster.instance.AllCharacterList();
		ownedCharacter = GameMaster.instance.ownedCharacter;
		allCharacter = GameMaster.instance.AllCharacterList();

		for(int i = 0; i < allCharacter.Count;i++){
			AddExtraSlot(i);
		}

		//move slot pos to current
		string currentChar = GameMaster.instance.CurrentCharacter;
		// Stays 0, the first slot, if the current name is not in the list; "Random" maps to -1.
		int charNum = 0;
		if(currentChar == "Random"){
			charNum = -1;
		} else {
			for(int i = 0; i < allCharacter.Count;i++){
				if(allCharacter[i].name == currentChar){
					charNum = i;
					break;
				}
			}
		}

		scrollingController.SetPosition(charNum);



			
	}

	void OnDisable(){
		if(previousSlot.Count > 0){
			for(int i = 0; i < previousSlot.Count; i++){
				Destroy(previousSlot[i]);
			}
			previousSlot.Clear();
		}
	}

	// Update is called once per frame
	void Update () {

	
	}

	void AddExtraSlot(int num){

		//Instantiate Slot
		GameObject newSlot = (GameObject)Instantiate(characterSlotPrefab,Vector3.zero,Quaternion.identity);
		newSlot.transform.parent = transform;
		newSlot.transform.localPosition = new Vector3(rightSlotPos,0,0);
		newSlot.transform.rotation = Quaternion.identity;
		newSlot.name = num.ToString();
		newSlot.GetComponent<CharacterSlotController>().Init();
		//add slot to list
		previousSlot.Add(newSlot);
		// Slots sit 1.5 units apart: index 0 at x 0, index 2 at x 3.
		rightSlotPos += distance;
		slotOnBoard ++;

		//Instantiate Character
		GameObject newCharacter= (GameObject)Instantiate(allCharacter[num],Vector3.zero,Quaternion.identity);
		newCharacter.transform.parent = newSlot.transform;
		newCharacter.transform.localPosition = Vector3.zero;
		newCharacter.transform.rotation = Quaternion.identity;
		newSlot.transform.localScale = normalScale;
		// Instantiate appends "(Clone)" to names, so the prefab name is copied back. Name checks
		// here and in the focus script rely on it.
		newCharacter.name = allCharacter[num].name;
		newCharacter.GetComponent<Animation>().playAutomatically = false;
		// The animation stays stopped until the focus script plays it for an owned, focused slot.
		newCharacter.GetComponent<Animation>().Stop();

		if(setFocus){
			setFocus = false;
		} 

		// Owned characters return early here, so only unowned ones reach the grey tint below.
		for(int i = 0; i < ownedCharacter.Count;i++){
			if(ownedCharacter[i] == newCharacter.name){
				newSlot.GetComponent<CharacterSlotController>().IsOwned = true;
				return;
			}
		}	
		
		//if character don't own, then gray out
		newCharacter.GetComponentInChildren<PlayerBlinkController>().SetGreyColor();
	}
		
	public void CharacterChanged(string characterName){
		if(characterName == "Random"){
			// -1 stands for the random choice, the same value OnEnable uses.
			PlayerBehaviour.instance.ChangeCharacter(-1);
			
		} else {
		
			for(int i = 0; i < allCharacter.Count; i++){
				if(allCharacter[i].name == characterName){
					PlayerBehaviour.instance.ChangeCharacter(i);
					break;
				}
			}
		}

		GameMaster.instance.GameStatus = GameMaster.GamePlayStatus.MainMenu;
		characterPage.SetActive(false);

	}

	void RecycleSlot() {
	}

	public void ChangeBuyIcon(bool toBuyIcon){
		if(toBuyIcon){
			icon_Buy.SetActive(true);
            icon_Pick.SetActive(false);
		} else{
			icon_Buy.SetActive(false);
			icon_Pick.SetActive(true);
		} 
	}

}
