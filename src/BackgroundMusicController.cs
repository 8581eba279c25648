/*
 * Keeps a single music source alive across scene loads and mutes or unmutes it on GameMaster's
 * music events, first storing "isOn" as the music preference when none is saved.
 */
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour {
	
	public AudioSource audioToMute;
	
	public static BackgroundMusicController instance
	{
	    get; private set;
	}
	
	void Awake () {
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(instance);
			
			if(!PlayerPrefs.HasKey("musicIsOn")){
				PlayerPrefs.SetString("musicIsOn", "isOn");
			}
		}
		else
		{
			// A second copy removes its own object, so the first instance keeps the music source.
			Destroy(gameObject);
		}
	}
	
	void Start () {
		GameMaster.MusicMuteEvent += new GameMaster.MusicMute (MusicIsMute);
		GameMaster.MusicUnmuteEvent += new GameMaster.MusicUnmute (MusicUnmute);
		
		// Only a stored "isOn" starts playback here; any other value leaves the source as the
		// scene set it.
		if(PlayerPrefs.GetString("musicIsOn") == "isOn"){
			MusicUnmute();
		}
	}
	
	void Update () {
	
	}
	
	void OnDestroy() {
		GameMaster.MusicMuteEvent -= new GameMaster.MusicMute (MusicIsMute);
		GameMaster.MusicUnmuteEvent -= new GameMaster.MusicUnmute (MusicUnmute);
	}
	
	void MusicIsMute(){
		audioToMute.mute = true;
	}
	
	void MusicUnmute(){
		audioToMute.mute = false;
		if(!audioToMute.isPlaying){
			audioToMute.Play();
		}
	}
	
	public AudioSource GetAudioSource(){
		return audioToMute;	
	}
}
