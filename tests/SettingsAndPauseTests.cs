/*
 * Checks the music and sound toggles, how the mute state is saved and reloaded, pausing from the
 * background, the pause button or the back key, and the resume countdown. The saved musicIsOn and
 * soundIsOn strings are written by the toggles and read again when the level reloads. A pause
 * freezes physics and animations until the countdown ends, a little over three seconds.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class SettingsAndPauseTests : GameTest {

	static AudioSource Music => BackgroundMusicController.instance.GetAudioSource();
	static AudioSource Ambience => EnviromentSoundController.instance.GetAudioSource();
	static AudioSource ButtonAudio => Find("Button Raycaster").GetComponent<AudioSource>();

	/// <summary>
	/// A toggle shows as off when its SetAsOff clip is playing.
	/// </summary>
	static bool ShownOff(string toggle) {
		return Find(toggle).GetComponent<Animation>().IsPlaying("SetAsOff");
	}

	[Fact]
	public void SettingsTogglesSaveMuteAndShowOffAfterAReload() {
		Run("trigger PlayerCollider \"Dead Line\"\nwait 0.2\nclick \"Setting Button\"\nwait 0.2");
		Assert.True(Find("Setting Page").activeSelf);
		Assert.False(Find("Game Over Page").activeSelf);
		Assert.True(Music.isPlaying && !Music.mute && !Ambience.mute);

		Run("click \"Music Toggle\"\nclick \"Sound Toggle\"");
		int buttonSounds = ButtonAudio.played.Count;
		Run("click \"Setting Back Button\"\nwait 0.2");
		// Sound is already muted by now, so the back click adds no button sound.
		Assert.Equal(buttonSounds, ButtonAudio.played.Count);
		Assert.True(Find("Game Over Page").activeSelf);
		Assert.False(Find("Setting Page").activeSelf);
		Assert.Equal("isOff", PlayerPrefs.GetString("musicIsOn"));
		Assert.Equal("isOff", PlayerPrefs.GetString("soundIsOn"));
		Assert.Contains("Music Muted", FlurryAnalytics.events);
		Assert.Contains("Sound Muted", FlurryAnalytics.events);
		Assert.True(Music.mute && Ambience.mute && ButtonAudio.mute && Find("Player").GetComponent<AudioSource>().mute);

		// Reloading the level makes every object read the saved strings again.
		EngineHost.LoadLevel("MainGame");
		Run("wait 0.1\ntrigger PlayerCollider \"Dead Line\"\nwait 0.2\nclick \"Setting Button\"\nwait 0.2");
		Assert.True(ShownOff("Music Toggle") && ShownOff("Sound Toggle"));
		Assert.True(Master.MuteMusic && Master.MuteSound && Music.mute && Ambience.mute && ButtonAudio.mute);

		Run("click \"Music Toggle\"");
		Assert.Equal("isOn", PlayerPrefs.GetString("musicIsOn"));
		Assert.True(!Music.mute && Music.isPlaying);
		Assert.Contains("Music Unmuted", FlurryAnalytics.events);
	}

	[Fact]
	public void TogglesAndSourcesReadTheSavedStateWhenEnabled() {
		Run("wait 0.1");
		PlayerPrefs.SetString("musicIsOn", "isOff");
		EngineHost.LoadLevel("MainGame");
		Run("wait 0.1\ntrigger PlayerCollider \"Dead Line\"\nwait 0.2\nclick \"Setting Button\"\nwait 0.2");
		Assert.True(ShownOff("Music Toggle"));
		Assert.False(ShownOff("Sound Toggle"));
		// With only music saved as off, the ambience and button sources stay audible.
		Assert.True(Music.mute && !Ambience.mute && !ButtonAudio.mute);

		Run("click \"Sound Toggle\"");
		Assert.True(Master.MuteSound && Ambience.mute && ButtonAudio.mute);
		// Muting sound leaves the music muted.
		Assert.True(Master.MuteMusic);
	}

	[Fact]
	public void MusicAndSoundSavedOffLeaveEverySourceMutedFromTheStart() {
		PlayerPrefsX.SetStringArray("ownedCharacter", new[] { "character_cat" });
		PlayerPrefs.SetString("musicIsOn", "isOff");
		PlayerPrefs.SetString("soundIsOn", "isOff");
		Run("wait 0.2");
		Assert.True(Music.mute && Ambience.mute);
		// Gathers every MuteSoundEvent under every root object. The test needs at least one, and
		// each source it names must be muted.
		MuteSoundEvent[] sources = EngineHost.Roots.SelectMany(r => r.GetComponentsInChildren<MuteSoundEvent>()).ToArray();
		Assert.NotEmpty(sources);
		Assert.All(sources, s => Assert.True(s.audioToMute.mute));
	}

	[Fact]
	public void BackgroundOrPauseButtonHoldsTheRunUntilTheCountdownEnds() {
		PlayerPrefs.SetString("currentCharacterName", "character_unicorn");
		// The run starts, a press at 100,100 is held, and the app then goes to the background.
		Run("press\nwait 0.5\nrelease\nwait 0.3\npress 100 100\nwait 0.2\nbackground");
		Rigidbody body = Find("Player").GetComponent<Rigidbody>();
		AnimationState platform = Find("platform_normal/Model").GetComponent<Animation>()["paltform_normal_animation"];
		AnimationState star = Find("Blinking Star").GetComponent<Animation>()["Take 001"];
		Material skin = Find("Player").GetComponentInChildren<PlayerBlinkController>().characterMateriala[0].material;
		Vector3 at = body.transform.position;
		Color shown = skin.color;
		Assert.Equal(GameMaster.GamePlayStatus.Pause, Master.GameStatus);
		Assert.True(Find("Pause Menu").activeSelf);
		Assert.False(Find("Pause Button").activeSelf);
		Assert.True(body.velocity == Vector3.zero && !body.useGravity);
		for (int i = 0; i < 10; i++) {
			Run("wait 0.05");
			Assert.Equal(shown, skin.color);
			// During the pause, the skin colour holds and both animations run at speed 0.
			Assert.True(platform.speed == 0 && star.speed == 0);
		}

		// 2.9 s after the release the run is still paused and the body has not moved.
		Run("release\nwait 2.9");
		Assert.Equal(at, body.transform.position);
		Assert.Equal(GameMaster.GamePlayStatus.Pause, Master.GameStatus);
		Run("wait 0.2");
		// By 3.1 s the countdown has ended and the run resumes with upward speed.
		Assert.Equal(GameMaster.GamePlayStatus.InGame, Master.GameStatus);
		Assert.False(Find("Pause Menu").activeSelf);
		Assert.True(body.useGravity && body.velocity.y > 0 && Find("Pause Button").activeSelf);
		Assert.True(platform.speed == 1 && star.speed == 1);

		Run("click \"Pause Button\"");
		Assert.Equal(GameMaster.GamePlayStatus.Pause, Master.GameStatus);
		Assert.True(Find("Pause Menu").activeSelf && body.velocity == Vector3.zero);
		AudioSource sound = Find("Player").GetComponent<PlayerBehaviour>().my_Audio;
		int charges = sound.played.FindAll(c => c.name == "charge_jump").Count;
		// After the pause button, a click at 100,100 and a 3.2 s wait, the next press plays
		// exactly one more charge sound.
		Run("click 100 100\nwait 3.2\npress 100 100");
		Assert.Equal(charges + 1, sound.played.FindAll(c => c.name == "charge_jump").Count);
	}

	[Fact]
	public void BackgroundPausesOnlyARun() {
		// Going to the background pauses neither the main menu nor the game-over page.
		Run("background\nwait 0.1");
		Assert.Equal(GameMaster.GamePlayStatus.MainMenu, Master.GameStatus);
		Run("trigger PlayerCollider \"Dead Line\"\nbackground\nwait 0.1");
		Assert.Equal(GameMaster.GamePlayStatus.GameOver, Master.GameStatus);
		Assert.False(Master.PauseGame || Find("Pause Menu").activeSelf);
	}

	[Fact]
	public void BackKeyPausesAndAsksYesQuitsNoStays() {
		Run("press\nwait 0.5\nrelease\nwait 0.3\nkey Escape");
		Assert.Equal(GameMaster.GamePlayStatus.Pause, Master.GameStatus);
		// The alert's title, message, positive and negative buttons, in that order.
		Assert.Equal(new[] { "Quit Game", "Do you want to quit game?", "Yes", "No" }, EtceteraAndroid.openAlert);
		Run("answer No\nwait 0.5");
		// Answering No neither quits nor resumes.
		Assert.False(EngineHost.QuitRequested);
		Assert.Equal(GameMaster.GamePlayStatus.Pause, Master.GameStatus);
		Run("key Escape\nanswer Yes");
		Assert.True(EngineHost.QuitRequested);
	}
}
