/*
 * Flashes the character's materials while a jump charges, faster the longer the charge is held.
 * SetBlinking resets colours and timing and turns flashing on or off, PowerMax switches the flash
 * colour once the charge is full, and Update runs a blink step each frame unless the game is
 * paused.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerBlinkController : MonoBehaviour
{
	[System.Serializable]
	public class CharacterMaterial
	{
		public Material material;
		public Color default_color;
		public Color blink_color;
		public Color max_color;
		public Color grey_color;
	}

	/// <summary>
	/// Materials recoloured together, each with its own default, blink, max and grey colour.
	/// </summary>
	public List<CharacterMaterial> characterMateriala;

	float blinkTimer = 0f;
	float nextBlinkTime = 0f;
	bool blinkNormal = false;
	bool startBlinking = false;
	bool powerIsMax = false;
	
	void Start()
	{

	}

	void OnEnable()
	{
		SetDefaultColor();
	}

	void Update()
	{
		if(startBlinking && !GameMaster.instance.PauseGame){
			PlayerBlinking();
		}
	}

	public void SetDefaultColor()
	{
		for (int i = 0; i < characterMateriala.Count; i++) {
			characterMateriala[i].material.color = characterMateriala[i].default_color;
		}
	}
	public void SetGreyColor()
	{
		for (int i = 0; i < characterMateriala.Count; i++) {
			characterMateriala[i].material.color = characterMateriala[i].grey_color;
		}
	}
	public void SetBlinking(bool blinking)
	{
		for (int i = 0; i < characterMateriala.Count; i++) {
			characterMateriala[i].material.color = characterMateriala[i].default_color;
		}
		// Each call restarts the interval at 0.1 seconds and clears the max state, so a new charge
		// starts slowly in the normal blink colour.
		nextBlinkTime = 0.1f;
		blinkTimer = 0f;
		startBlinking = blinking;
		powerIsMax = false;
	}
	
	public void PowerMax()
	{
		powerIsMax = true;
	}

	void PlayerBlinking()
	{
		blinkTimer += Time.deltaTime;
		if (blinkTimer >= nextBlinkTime) {
			blinkNormal = !blinkNormal;
			// Each flip shortens the next interval by 8 percent of the time just waited, never
			// below 0.02 seconds; from 0.1 the next is about 0.1 - 0.008 = 0.092.
			nextBlinkTime -= blinkTimer * 0.08f;
			blinkTimer = 0f;
			if (nextBlinkTime <= 0.02f) {
				nextBlinkTime = 0.02f;
			}
			if (blinkNormal) {
				for (int i = 0; i < characterMateriala.Count; i++) {
					characterMateriala[i].material.color = characterMateriala[i].default_color;
				}
			} else {
				if (powerIsMax) {
					for (int i = 0; i < characterMateriala.Count; i++) {
						characterMateriala[i].material.color = characterMateriala[i].max_color;
					}
				} else {
					for (int i = 0; i < characterMateriala.Count; i++) {
						characterMateriala[i].material.color = characterMateriala[i].blink_color;
					}
				}
			}
		}
	}
}
