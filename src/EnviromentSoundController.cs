/*
 * Keeps one audio source alive across scenes and mutes or unmutes it on GameMaster's sound events.
 * Later copies destroy themselves in Awake. Start unmutes and plays only when the soundIsOn
 * preference is isOn, and OnDestroy detaches from the static events.
 */
using UnityEngine;

public class EnviromentSoundController : MonoBehaviour {

	public static EnviromentSoundController instance {get; private set;}
	
	public AudioSource audioToMute;
	void Awake() {
	    if (instance == null) {
	        instance = this;
	        DontDestroyOnLoad(instance);
	    }
	    else {
	        Destroy(gameObject);
		}
	}
	// Use this for initialization
	void Start () {
		GameMaster.SoundMuteEvent += SoundIsMute;
		GameMaster.SoundUnmuteEvent += SoundUnmute;
		
		if(PlayerPrefs.GetString("soundIsOn") == "isOn"){
			SoundUnmute();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDestroy()
	{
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
		
		if(!audioToMute.isPlaying){
			audioToMute.Play();
		}
		
	}
	
	public AudioSource GetAudioSource()
	{
		return audioToMute;
	}
}
