/*
 * Moves one character slot between its place in the row and a focus point, spinning it all the
 * while. Init records the slot's parent and local position. OnFocus reparents the slot under the
 * object tagged "Select Character", and Update then eases it toward the focus point and the large
 * scale. After LoseFocus, Update restores the parent and eases the slot back until it arrives.
 */
using UnityEngine;

public class CharacterSlotController : MonoBehaviour {


	Vector3 bigScale = new Vector3(1.5f,1.5f,1.5f);
	Vector3 normalScale = new Vector3(0.5f,0.5f,0.5f);

	GameObject selectCharacter;
	Vector3 selfLocalPos;
	Vector3 focusPoint;
	Transform selfParent;
	bool isOnFocus, isLosingFocus, isOwned;

	void Awake() {

	}
	
	void Start() {
		Init();
	}
	void Update () {

	if (isOnFocus) {
			FocusFunction();				
		} else if(isLosingFocus){
			UnfocusFunction();			
				
		}

		SelfRotate();
	}

	void OnEnable(){

		if(selectCharacter == null) selectCharacter = GameObject.FindGameObjectWithTag("Select Character");

		// A slot that is enabled again while still under the focus parent snaps straight back to
		// its row place.
		if(transform.parent == selectCharacter.transform){
			transform.parent = selfParent;
			transform.localPosition = selfLocalPos;
			transform.localScale = normalScale;
			isLosingFocus = false;
		}

	
	}

	public void Init() {
		selfParent = transform.parent;
		selfLocalPos = transform.localPosition;
		
	}

	public void OnFocus(Vector3 focusPoint){
		this.focusPoint = focusPoint;
		isOnFocus = true;
		isLosingFocus = false;
		transform.parent = selectCharacter.transform;
	}

	public void LoseFocus(){
		isOnFocus = false;
		isLosingFocus = true;
	}

	public void UnfocusFunction(){
		if(transform.parent == selectCharacter.transform){
			transform.parent = selfParent;
		} else {

		}
		
		if(transform.localPosition != selfLocalPos){
			// Each frame covers 30% of the remaining gap, so 1 unit becomes 0.7, then 0.49.
			// Unity's Vector3 equality is approximate, so the check below passes in the end.
			transform.localPosition = Vector3.Lerp(transform.localPosition,selfLocalPos,0.3f);
			transform.localScale = Vector3.Lerp(transform.localScale,normalScale,0.3f);
			if(transform.localPosition == selfLocalPos){
				isLosingFocus = false;
			}
		}
					
	}

	public void FocusFunction(){
		transform.position = Vector3.Lerp(transform.position,focusPoint,0.4f);
		transform.localScale = Vector3.Lerp(transform.localScale,bigScale,0.4f);		
	}

	void SelfRotate(){
		transform.Rotate(Vector3.up*50*Time.deltaTime);
	}

	public bool IsOwned{

		get{
			return isOwned;
		}

		set{
			isOwned = value;
		}
	}

}
