/*
 * Keeps one AudioSource's mute flag in line with the sound setting, both when enabled and on each
 * mute or unmute event.
 */
using UnityEngine;

public class MuteSoundEvent : MonoBehaviour {

	public AudioSource audioToMute;
	
	void OnEnable ()
	{	
		GameMaster.SoundMuteEvent += SoundIsMute;
		GameMaster.SoundUnmuteEvent += SoundUnmute;

		if(GameMaster.instance != null){
			if(GameMaster.instance.MuteSound){
				SoundIsMute();
			}else{
				SoundUnmute();
			}
		}
		
      			
		 // Runs after the GameMaster check, so the saved setting has the final say. Only the exact
		 // value isOn unmutes.
		 if(PlayerPrefs.GetString("soundIsOn") == "isOn"){
			SoundUnmute();
		 }else{
			SoundIsMute();
		 }   			
	}
	
	void OnDisable () 
	{
		// Unsubscribing stops the static events from reaching a disabled component.
		GameMaster.SoundMuteEvent -= SoundIsMute;
		GameMaster.SoundUnmuteEvent -= SoundUnmute;
	}
	
	void SoundIsMute()
	{
		audioToMute.mute = true;
	}
	
	void SoundUnmute()
	{
		audioToMute.mute = false;
	}	
}
