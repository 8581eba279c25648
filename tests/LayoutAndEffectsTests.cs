/*
 * Checks screen-ratio layout, scenery and platform animations, bird flocks, character effects, the
 * platform face filter, the power bar, on-screen labels and the conversion ping log. Each check
 * uses scripted input plus direct calls on components. The helpers count root clones, find
 * whichever treadmill variant is present, and force platform recycling until the higher-level
 * platform types have spawned.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LayoutAndEffectsTests : GameTest {

	/// <summary>
	/// Every use assumes that the named object exists and carries an Animation.
	/// </summary>
	static Animation Anim(string name) => Find(name).GetComponent<Animation>();

	/// <summary>
	/// Counts only root objects, so a clone parented under another object is not counted.
	/// </summary>
	static int Clones(string name) => EngineHost.Roots.Count(g => g.name == name + "(Clone)");

	/// <summary>
	/// Returns the first of the three treadmill variants that exists, or null if none does.
	/// </summary>
	static GameObject Treadmill() => GameObject.Find("platform_treadmill_C") ?? GameObject.Find("platform_treadmill_L") ?? GameObject.Find("platform_treadmill_R");

	// Recycles level-0 platforms at the generator until a spinning, a bonus and a treadmill platform are placed.
	static void Climb() {
		// Set before any recycling, so the placed platforms can be drawn from the higher levels.
		Master.CurrentScore = 30;
		GameObject generator = Find("Platform Generator");
		// Stops after 40 recycles even if one of the three kinds never appeared, so the later Find
		// calls can come back null.
		for (int i = 0; i < 40 && (GameObject.Find("platform_rotate") == null || GameObject.Find("platform_bonus") == null || Treadmill() == null); i++) {
			// Only normal and spring platforms are recycled, so the platforms being searched for
			// stay in place.
			GameObject low = GameObject.Find("platform_normal/Collision Trigger") ?? GameObject.Find("platform_spring/Collision Trigger");
			EngineHost.Trigger(generator, low);
			// Untriggering after each trigger lets the next pass count as a fresh enter.
			EngineHost.Untrigger(generator, low);
		}
		Run("wait 0.02");
	}

	[Fact]
	public void FourByThreeScreenPlacesTheRigAndUiWithChaseBuffer4() {
		// 1440 by 1920 gives a width-to-height ratio of 0.75, which the game labels "4:3".
		Run("screen 1440 1920\nwait 0.1");
		Assert.Equal("4:3", Master.aspectRatio);
		Transform rig = Find("Main Camera Parent").transform;
		Assert.True(rig.localPosition == new Vector3(-0.08f, 1.75f, 2.25f) && rig.localScale == new Vector3(0.75f, 0.75f, 0.75f));
		Assert.True(EngineHost.Find("Pause Button").transform.localPosition == new Vector3(6.07f, 7.24f, 205.38f));
		Assert.True(EngineHost.Find("Game Over Object To Scale").transform.localScale == new Vector3(1.333333f, 1.333333f, 1f));
		// The square screen below keeps a buffer of 7, so this ratio lowers it.
		Assert.Equal(4f, CameraBehaviour.instance.cameraChaseBuffer);
	}

	[Fact]
	public void SquareScreenKeepsTheAuthoredPlacement() {
		Run("screen 1080 1080\nwait 0.1");
		Transform rig = Find("Main Camera Parent").transform;
		Assert.True(rig.localPosition == new Vector3(-0.06723785f, 4.303589f, 2.538666f) && rig.localScale == Vector3.one);
		Assert.True(EngineHost.Find("Pause Button").transform.localPosition == new Vector3(4.599f, 7.403f, 205.889f));
		Assert.Equal(7f, CameraBehaviour.instance.cameraChaseBuffer);
	}

	[Fact]
	public void SceneryTurnsFallsDriftsBloomsAndResets() {
		Run("seed 3\nwait 0.1");
		GameObject chunk = Find("Flower Spot").transform.parent.gameObject;
		Transform rock = chunk.transform.FindChild("Spinning Rock"), leaf = chunk.transform.FindChild("Falling Leaf"), cloud = chunk.transform.FindChild("Drifting Cloud");
		Quaternion turned = rock.rotation;
		Vector3 cloudAt = cloud.localPosition;
		Run("wait 1");
		// Over one second the rock has turned, the leaf has fallen below 5 and the cloud has moved
		// sideways.
		Assert.True(rock.rotation != turned && leaf.localPosition.y < 5 && cloud.localPosition.x != cloudAt.x);
		// Disabling and then re-enabling the chunk puts the leaf and the cloud back at their start
		// positions.
		chunk.SetActive(false);
		chunk.SetActive(true);
		Assert.True(leaf.localPosition == new Vector3(-4, 6, 8) && cloud.localPosition == new Vector3(0, 8, 12));

		GameObject flower = GameObject.Find("Flower(Clone)");
		Assert.False(flower.GetComponent<Animation>().isPlaying);
		Run("trigger PlayerCollider \"Flower(Clone)\"");
		Assert.True(flower.GetComponent<Animation>().isPlaying);

		Run("trigger \"Tree Trigger\" \"Background Trigger\"");
		Animation tree = Find("Tree Trigger").transform.parent.GetComponent<Animation>();
		Assert.True(tree.isPlaying);
		// After leaving, waiting 1.1 s and entering again, the tree is not playing, so the repeat
		// entry does not start it again.
		Run("untrigger \"Tree Trigger\" \"Background Trigger\"\nwait 1.1\ntrigger \"Tree Trigger\" \"Background Trigger\"");
		Assert.False(tree.isPlaying);
	}

	[Fact]
	public void BirdsComeEvery8SecondsFadeAndGoButNotWhilePaused() {
		Run("wait 0.1");
		// Waits in 8-second steps, up to 160 s, until the first flock spawns.
		for (int i = 0; i < 20 && Clones("Birds") == 0; i++) {
			Run("wait 8");
		}
		ParticleSystem birds = GameObject.Find("Birds(Clone)/Bird Particle").GetComponent<ParticleSystem>();
		Assert.True(birds.enableEmission);
		Run("wait 2.1");
		// Emission stops within 2.1 s, and the flock object is gone within 5 s more.
		Assert.False(birds.enableEmission);
		Run("wait 5");
		Assert.Equal(0, Clones("Birds"));

		// Starts a run and then pauses it. For 40 s of paused time, no flock spawns.
		Run("press\nwait 0.5\nrelease\nwait 0.3\nclick \"Pause Button\"");
		for (int i = 0; i < 5; i++) {
			Run("wait 8");
			Assert.Equal(0, Clones("Birds"));
		}
	}

	[Fact]
	public void PlatformsLoopSpinPitchPulseAndTutorialGoesAfterScore10() {
		Run("seed 4\nwait 0.1\ntrigger PlayerCollider \"Present Decor\"\nwait 0.2\nuntrigger PlayerCollider \"Present Decor\"\ntrigger PlayerCollider \"Present Decor\"");
		// Entering again 0.2 s later leaves the turn past 0.15 s, so a re-entry does not restart
		// it.
		Assert.True(Anim("Present Decor")["turn"].time > 0.15f);
		Run("trigger Coin \"Coin Collect Point\"\nwait 0.1\ntrigger Coin \"Coin Collect Point\"");
		// The coin collect point, by contrast, restarts from the start on a second coin.
		Assert.True(Anim("Coin Collect Point").isPlaying && Anim("Coin Collect Point")["Take 001"].time < 0.05f);

		Master.CurrentScore = 10;
		Run("wait 0.1");
		Assert.NotNull(GameObject.Find("Tutorial Hand"));
		Climb();
		// Climb raises the score to 30, and the tutorial hand is then gone.
		Assert.Null(GameObject.Find("Tutorial Hand"));
		Run("trigger PlayerCollider Spinner\nwait 0.5\nuntrigger PlayerCollider Spinner\ntrigger PlayerCollider Spinner");
		// Re-entering within 0.5 s lets the spin run on past 0.45 s.
		Assert.True(Anim("Spinner").IsPlaying("Take 001") && Anim("Spinner")["Take 001"].time > 0.45f);
		Run("untrigger PlayerCollider Spinner\nwait 0.6\ntrigger PlayerCollider Spinner");
		// After 0.6 s away, the next entry restarts the spin from the beginning.
		Assert.True(Anim("Spinner").IsPlaying("Take 001") && Anim("Spinner")["Take 001"].time < 0.05f);

		Transform mover = Find("platform_bonus/Bonus Mover").transform;
		float x = mover.localPosition.x;
		Run("wait 1");
		// The bonus mover travels 3 units in one second.
		Assert.Equal(x + 3, mover.localPosition.x, 2);
		Run("trigger \"Bonus Block\" \"Recycle Trigger\"");
		// Hitting the recycle trigger pulls it back by 23.
		Assert.Equal(x + 3 - 23, mover.localPosition.x, 1);

		Time.timeScale = 0.08f;
		Run("wait 0.02");
		// The treadmill sound's pitch follows a slowed time scale.
		Assert.Equal(Time.timeScale, Treadmill().GetComponent<AudioSource>().pitch, 3);
	}

	[Fact]
	public void CharacterSoundParticleAndDogAnimations() {
		PlayerPrefs.SetString("currentCharacterName", "character_pug");
		Run("seed 1\nwait 0.1\nclick \"Character Button\"\nwait 0.3");
		GameObject pug = Find("Player/character_pug");
		CharacterRandomEffect effect = pug.GetComponent<CharacterRandomEffect>();
		Assert.False(effect.particleEffect.activeSelf);
		// Ten seconds on the character page play no voice and keep the particle effect off. Going
		// back turns the effect on.
		Run("wait 10\nclick \"Character Back Button\"\nwait 0.3");
		Assert.Empty(effect.my_Audio.played);
		Assert.True(effect.particleEffect.activeSelf);
		// Polls in 5-second steps, up to 100 s, for the first voice clip.
		for (int i = 0; i < 20 && effect.my_Audio.played.Count == 0; i++) {
			Run("wait 5");
		}
		Assert.Equal("character_pug_voice", effect.my_Audio.played[0].name);

		Animation anim = pug.GetComponent<Animation>();
		Run("press\nwait 0.5\nrelease");
		// The release spawns a run effect exactly at the pug's position.
		Assert.Contains(EngineHost.Roots, g => g.name == "Run Effect(Clone)" && g.transform.position == pug.transform.position);
		Run("wait 0.3");
		Assert.True(anim.IsPlaying("My_jump_02"));
		Run("wait 0.6\ncollide Player platform_spring");
		Assert.True(anim.IsPlaying("My_jump_03") && Clones("Landing Particle") == 1);
		Run("wait 0.6");
		// 0.6 s after landing the pug walks, the landing particle is gone, and at most two run
		// effects remain.
		Assert.True(anim.IsPlaying("My_walk") && Clones("Landing Particle") == 0 && Clones("Run Effect") <= 2);
		Assert.True(effect.particleEffect.activeSelf);
	}

	[Fact]
	public void ConfettiAndCheerOfANewCharacterGoAfter5Seconds() {
		Run("seed 1\nwait 0.1");
		Master.CurrentCoin = 1000;
		Run("trigger PlayerCollider \"Dead Line\"\nwait 1\nclick \"Play Button\"\nwait 1.5\nclick \"Draw Button\"\nwait 1.5");
		// The draw click spawns one confetti clone and one cheer clone.
		Assert.True(Clones("Confetti") == 1 && Clones("Cheering Sound") == 1);
		Run("wait 4.7");
		// 6.2 s after the draw click, both are gone.
		Assert.True(Clones("Confetti") == 0 && Clones("Cheering Sound") == 0);
	}

	static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

	// A flat face up, faces tilted 30 and 60 degrees up, and a flat face down.
	static MeshCollider Faces(bool top) {
		Mesh mesh = new Mesh();
		// Vertex 3 rises 0.5774 over 1 unit and vertex 4 rises 1.7321 over 1 unit. These give the
		// 30- and 60-degree tilts of triangles 0,1,3 and 0,1,4.
		mesh.vertices = new[] { V(0, 0, 0), V(0, 0, 1), V(1, 0, 1), V(1, 0.5774f, 1), V(1, 1.7321f, 1) };
		// Triangle 0,2,1 reverses the winding of 0,1,2, so it faces down.
		mesh.triangles = new[] { 0, 1, 2, 0, 1, 3, 0, 1, 4, 0, 2, 1 };
		MeshCollider collider = new GameObject("Faces").AddComponent<MeshCollider>();
		collider.sharedMesh = mesh;
		collider.gameObject.AddComponent<PlatformCollision>().topCollision = top;
		return collider;
	}

	[Fact]
	public void PlatformCollisionKeepsFacesWithinMaxAngleOfUpOrDown() {
		Run("wait 0.1");
		MeshCollider up = Faces(true), down = Faces(false);
		Run("wait 0.02");
		// The upward collider keeps the flat and the 30-degree faces and drops the 60-degree one,
		// so the allowed angle lies between 30 and 60 degrees.
		Assert.Equal(new[] { 0, 1, 2, 0, 1, 3 }, up.sharedMesh.triangles);
		Assert.Equal(new[] { 0, 2, 1 }, down.sharedMesh.triangles);
		// The real platform_normal collider keeps two triangles (six indices).
		Assert.Equal(6, Find("platform_normal").GetComponent<MeshCollider>().sharedMesh.triangles.Length);
	}

	[Fact]
	public void PowerBarFollowsItsChargeCalls() {
		Run("press 540 700");
		PowerBarController bar = Find("Power Bar").GetComponent<PowerBarController>();
		bar.StartCharging();
		bar.CharingJump(0.5f);
		Run("wait 0.1");
		// CharingJump(0.5) sets the bar animation's time to exactly 0.5.
		Assert.True(bar.topAnimation.IsPlaying("animation_01") && bar.powerBarAnim["animation_01"].time == 0.5f);
		// The bar's anchor sits at the screen height of the press, 700.
		Assert.Equal(700, Camera.main.WorldToScreenPoint(bar.parentPos.position).y, 1);
		bar.StopCharging();
		Assert.True(bar.topAnimation.IsPlaying("animation_02"));
		bar.CharingJump(0);
		bar.StopCharging();
		// When the charge has been reset to 0, stopping returns to Idle instead of playing
		// animation_02.
		Assert.True(bar.topAnimation.IsPlaying("Idle"));
	}

	[Fact]
	public void DebugWindowAndFpsAreDrawnAsLabels() {
		Run("wait 2.1");
		int fps = Find("FPS Display").GetComponent<FPSDisplayScript>().lastFPS;
		// At the engine's simulated frame rate, the reading after 2.1 s is about 60.
		Assert.InRange(fps, 59, 62);
		Assert.Contains(fps.ToString(), EngineHost.Labels);
		// One label lists the debug lines, with each entry on its own line.
		Assert.Contains(EngineHost.Labels, l => l.StartsWith("queryInventorySucceededEvent") && l.Contains("\nInit_GoogleIAB\n"));
		Find("Gui Text Debug").GetComponent<GuiTextDebug>().debugIsOn = false;
		Run("wait 0.02");
		Assert.DoesNotContain(EngineHost.Labels, l => l.Contains("Init_GoogleIAB"));
	}

	[Fact]
	public void ConversionPingLogsItsOutcome() {
		// Each pass advances 0.05 s of game time and sleeps 50 ms of real time, so up to about 15
		// s of both can pass.
		for (int i = 0; i < 300 && !EngineHost.Log.Exists(l => l.StartsWith("ConversionTracking")); i++) {
			Run("wait 0.05");
			System.Threading.Thread.Sleep(50);
		}
		// Either outcome passes; the test only checks that one was logged.
		Assert.Contains(EngineHost.Log, l => l.StartsWith("ConversionTracking Ok!: ") || l.StartsWith("ConversionTracking Error: "));
	}
}
