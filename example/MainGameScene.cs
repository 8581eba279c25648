// The host's part: builds the objects of the game's one scene, MainGame, in place of the engine's scene file.
// Every script of src/ stands here or in a prefab the scene spawns; art is blank, clips carry the game's events.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the MainGame scene in code: Build creates every object, adds the game's components and
/// fills their fields with the objects, clips, sounds and materials made alongside them. Templates
/// that scripts spawn hang under one inactive Prefabs object. The UI pages, buttons and counters
/// are children of the camera. Platforms and scenery chunks are pooled under their generators. The
/// static helpers below create objects with local transforms, blank renderers, colliders, generated
/// audio clips and animation clips whose events name script methods. State passes through the
/// static fields: Prefab needs prefabs set first, and Button appends to buttons, which must exist
/// before the first button and is walked once near the end of Build.
/// </summary>
public static class MainGameScene {

	/// <summary>
	/// Button is the only helper here that puts objects on this layer. The mask 1 &lt;&lt; 5 = 32
	/// goes to the player, the power bar and the button raycaster, so their raycasts hit objects on
	/// this layer.
	/// </summary>
	public const int UILayer = 5;
	/// <summary>
	/// Only the character page's Scroll Area is put on layer 8. Its mask, 1 &lt;&lt; 8 = 256, is
	/// CharacterScrollingController.layerToHit.
	/// </summary>
	public const int ScrollLayer = 8;

	/// <summary>
	/// The 30 character template names. A name's index here is its index in GameMaster.allCharacter
	/// and allCharacterNaming, and each voice clip is named after it with "_voice" appended.
	/// Character treats "character_pug" specially, so renaming that entry drops its extra events
	/// and controller.
	/// </summary>
	public static readonly string[] Characters = {
		"character_chicken", "character_duck", "character_cat", "character_IronMan", "character_pacMan",
		"character_cubebro", "character_gong", "character_xi", "character_fa", "character_cai",
		"character_unicorn", "character_squirrel", "character_rabbit_02", "character_pug", "character_panda",
		"character_angryCube", "character_owl", "character_elephant", "character_bear", "character_penguin",
		"character_android", "character_ladybird", "character_crocodile_02", "character_mickeyMouse",
		"character_papoi", "character_pig", "character_burger", "character_crocodile", "character_frenchFries",
		"character_cupDrink"
	};

	/// <summary>
	/// Set at the start of Build, because Prefab, the digit models and the name models all parent
	/// to it.
	/// </summary>
	static Transform prefabs;
	/// <summary>
	/// Ten digit models, where the index equals the digit ("number_7" sits at 7). This single list
	/// instance is handed to every score, coin and number display below.
	/// </summary>
	static List<GameObject> digits;
	/// <summary>
	/// Created early in Build so the player can reference them, and copied into every
	/// ButtonController at the end of Build.
	/// </summary>
	static GameObject gameOverPage, settingPage, characterPage, gachaponPage;
	static GachaponBoxController gachaBox;
	/// <summary>
	/// Every ButtonController made by Button, in creation order.
	/// </summary>
	static List<ButtonController> buttons;

	/// <summary>
	/// Nothing is looked up or reused, so every call creates a fresh copy of every object and
	/// resets the static fields to the new ones.
	/// </summary>
	public static void Build() {
		// Global gravity for every Rigidbody. Of the bodies built here, only the player's uses it,
		// because Platform turns gravity off on each coin.
		Physics.gravity = new Vector3(0, -40, 0);
		// This list must exist before the first Button call, which appends to it.
		buttons = new List<ButtonController>();
		// Placed 500 units down and then deactivated. Every template under it is inactive in the
		// hierarchy, so its scripts and animations do not run where it stands.
		prefabs = Obj("Prefabs", null, 0, -500, 0).transform;
		prefabs.gameObject.SetActive(false);
		digits = new List<GameObject>();
		// i runs from 0 to 9, so each digit model's name ends in its own index.
		for (int i = 0; i < 10; i++) {
			digits.Add(Model(Obj("number_" + i, prefabs)));
		}

		// Managers
		GameObject master = Obj("GameMaster");
		// StartingCharacter is set before the character lists are filled at the end of the
		// templates section.
		GameMaster gameMaster = master.AddComponent<GameMaster>();
		gameMaster.StartingCharacter = -1;
		master.AddComponent<ConversionTracking>();
		Obj("Gui Text Debug").AddComponent<GuiTextDebug>().debugIsOn = true;
		Obj("FPS Display").AddComponent<FPSDisplayScript>();
		GameObject music = Obj("Background Music");
		// The loop clip is 30 s long, which is 30 × 44100 = 1,323,000 samples. The same
		// AudioSource is given to the controller and then muted, so the music starts silent until
		// something unmutes it.
		music.AddComponent<BackgroundMusicController>().audioToMute = Source(music, "music_loop", 30, true);
		music.GetComponent<AudioSource>().mute = true;
		music.AddComponent<FacebookController>();
		GameObject ambience = Obj("Enviroment Sound");
		// Built the same way as the music: a 20 s looping clip on a source that is muted on the
		// next line.
		ambience.AddComponent<EnviromentSoundController>().audioToMute = Source(ambience, "enviroment_loop", 20, true);
		ambience.GetComponent<AudioSource>().mute = true;

		// Prefabs the scripts spawn
		GameObject runEffect = Prefab("Run Effect");
		// The Run Effect template plays its 0.4 s clip when enabled, and the event at 0.4 s calls
		// DestroyWhenFinished, so each spawned copy removes itself when the clip ends.
		runEffect.AddComponent<RunEffectBehaviour>();
		Anim(runEffect, true, Clip("Take 001", 0.4f, 0.4f, "DestroyWhenFinished"));
		GameObject landing = Prefab("Landing Particle");
		// The script and the animation sit on a child of the template. The event at 0.5 s calls
		// DestroyParent, while the player's landingParticle field gets the outer object.
		GameObject landingEffect = Obj("Landing Effect", landing.transform);
		landingEffect.AddComponent<LandingParticleController>();
		Anim(landingEffect, true, Clip("Take 001", 0.5f, 0.5f, "DestroyParent"));
		GameObject confetti = Prefab("Confetti");
		confetti.AddComponent<ConfettiSelfDestroy>();
		confetti.AddComponent<ParticleSystem>();
		GameObject cheer = Prefab("Cheering Sound");
		cheer.AddComponent<CheeringSoundBehaviour>();
		Source(cheer, "cheering", 3, false);
		GameObject flower = Prefab("Flower");
		flower.AddComponent<FlowerBehaviour>();
		Anim(flower, false, Clip("Take 001", 1));
		Box(flower, true);
		GameObject birds = Prefab("Birds");
		GameObject birdParticle = Obj("Bird Particle", birds.transform);
		// The particle system and the controller that references it are on the same object.
		birdParticle.AddComponent<BirdParticleController>().particle_System = birdParticle.AddComponent<ParticleSystem>();
		GameObject heart = Prefab("Currency Heart");
		GameObject heartCoin = Obj("Heart", heart.transform);
		heartCoin.AddComponent<CurrenyHearthController>().coinParent = heart;
		Anim(heartCoin, true, Clip("Take 001", 0.5f, 0.5f, "CollectCoin"));
		Box(heartCoin, true);
		GameObject slot = Prefab("Character Slot");
		slot.AddComponent<CharacterSlotController>();
		Box(slot, true);
		GameObject starExplode = Prefab("Star Explode");
		// The five stars below are children of this template, and each is added to
		// explode.allStar. The 1 s clip plays when enabled and fires StartCollectStar at 0.3 s.
		PlatformPresentStarExplode explode = starExplode.AddComponent<PlatformPresentStarExplode>();
		Anim(starExplode, true, Clip("Take 001", 1, 0.3f, "StartCollectStar"));
		for (int i = 0; i < 5; i++) {
			// x = i − 2 spreads the stars from −2 to 2, one unit apart and one unit up, each at
			// half size.
			GameObject star = Obj("Present Star", starExplode.transform, i - 2, 1, 0, 0.5f, 0.5f, 0.5f);
			PlatformPresentStarBehaviour starBehaviour = star.AddComponent<PlatformPresentStarBehaviour>();
			// The self-rotation clip loops but does not start on its own; the behaviour receives
			// the Animation to drive.
			starBehaviour.starSelfRotateAnimation = Anim(star, false, Loop(Clip("Take 001", 1)));
			starBehaviour.coinRange = new Vector2(1, 4);
			Box(star, true);
			explode.allStar.Add(starBehaviour);
		}
		// Each character gets its own Run Effect template reference, which only the pug's
		// DogAnimationController uses.
		List<GameObject> characters = new List<GameObject>();
		List<GameObject> namings = new List<GameObject>();
		foreach (string name in Characters) {
			characters.Add(Character(name, runEffect));
			namings.Add(Model(Obj("name_" + name, prefabs)));
		}
		// The dice name is appended after the loop, so allCharacterNaming holds 31 entries and its
		// last one, index 30, has no matching entry in allCharacter.
		namings.Add(Model(Obj("name_dice", prefabs)));
		gameMaster.allCharacter = characters;
		gameMaster.allCharacterNaming = namings;

		// Camera rig, walls and the triggers that follow the camera
		GameObject rig = Obj("Camera Rig");
		// The rig is the parent of the camera and of the triggers and walls that move with it.
		// Their positions below are relative to the rig.
		CameraBehaviour cameraBehaviour = rig.AddComponent<CameraBehaviour>();
		GameObject cameraParent = Obj("Main Camera Parent", rig.transform, -0.06723785f, 4.303589f, 2.538666f);
		AdjustAspectRatio aspect = cameraParent.AddComponent<AdjustAspectRatio>();
		GameObject cameraObject = Obj("Main Camera", cameraParent.transform, 0, 0, -100);
		cameraObject.tag = "MainCamera";
		// Orthographic size 16 gives a view 32 units tall; the width follows the screen's aspect.
		Camera camera = cameraObject.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = 16;
		// Every UI object is parented to the camera itself, so it follows the camera. With
		// identity rotations, the positive local z of 200 to 400 used below places it in front of
		// the camera.
		Transform ui = cameraObject.transform;
		// The Dead Line trigger is 40 wide, 1 high and 10 deep, 14 units below the rig. The
		// generator's trigger is 2 units above it, at −12.
		Box(Obj("Dead Line", rig.transform, 0, -14, 0, 40, 1, 10), true);
		GameObject generator = Obj("Platform Generator", rig.transform, 0, -12, 0, 40, 1, 10);
		Box(generator, true);
		Transform sceneryCollectPoint = Obj("Scenery Collect Point", rig.transform, 0, -30, 0).transform;
		// The walls stand at x = ±6. Each is 80 tall and centred 10 up, so it spans y −30 to 50
		// around the rig, and the Wall helper tags it and makes it solid.
		Wall(Obj("Left Wall", rig.transform, -6, 10, 0, 1, 80, 4));
		Wall(Obj("Right Wall", rig.transform, 6, 10, 0, 1, 80, 4));
		Box(Obj("Background Trigger", rig.transform, 0, 20, 5, 40, 1, 10), true);

		// Player
		GameObject ground = Obj("Ground", null, 0, 0, 0, 12, 1, 2);
		// The ground is 12 wide and 1 high, with its top at y 0.5. The player starts at y 1, so
		// the bottom of its unit box rests exactly on that top face.
		ground.tag = "Platform";
		Box(ground, false);
		Model(ground);
		GameObject playerObject = Obj("Player", null, 0, 1, 0);
		// The player's solid box comes from Box(playerObject, false) on the next-but-one line, and
		// the trigger children below are sized through their scales.
		Rigidbody body = playerObject.AddComponent<Rigidbody>();
		Box(playerObject, false);
		PlayerBehaviour player = playerObject.AddComponent<PlayerBehaviour>();
		Box(Obj("PlayerCollider", playerObject.transform, 0, 0, 0, 0.9f, 0.9f, 0.9f), true);
		// The head trigger spans y 0.5 to 0.7 and the feet trigger spans −0.7 to −0.5, so each
		// sits just outside the player's unit box. The side trigger is 1.2 wide, spanning x −0.6
		// to 0.6, past the box's ±0.5.
		Box(Obj("Head Trigger", playerObject.transform, 0, 0.6f, 0, 0.8f, 0.2f, 0.8f), true).gameObject.AddComponent<PlayerCollisionTriggerTop>();
		Box(Obj("Feet Trigger", playerObject.transform, 0, -0.6f, 0, 0.8f, 0.2f, 0.8f), true).gameObject.AddComponent<PlayerCollisionTriggerBottom>();
		Box(Obj("Side Trigger", playerObject.transform, 0, 0, 0, 1.2f, 0.6f, 0.6f), true).gameObject.AddComponent<PlayerCollisionTriggerSide>().playerBehaviour = player;
		EngineHost.Collide(playerObject, ground);
		// Both pivots are the player's own transform rather than separate children.
		player.playerPivotPoint = playerObject.transform;
		player.moveUpPivot = playerObject.transform;
		player.particlePos = Obj("Particle Pos", playerObject.transform, 0, -0.9f, 0).transform;
		player.direction_Left = Obj("Direction Left", playerObject.transform).transform;
		// The two direction markers are yawed −90° and +90° about y.
		player.direction_Left.localRotation = Quaternion.Euler(0, -90, 0);
		player.direction_Right = Obj("Direction Right", playerObject.transform).transform;
		player.direction_Right.localRotation = Quaternion.Euler(0, 90, 0);
		player.particleChargeEffect = Obj("Charge Effect", playerObject.transform);
		player.particleChargeEffect.AddComponent<ParticleSystem>();
		// The charge effect starts inactive.
		player.particleChargeEffect.SetActive(false);
		player.landingParticle = landing;
		player.particlePrefab = runEffect;
		player.coinExplodePrefab = starExplode;
		player.chargingColor = Color.yellow;
		// The source has no clip. The player's sounds are kept in separate fields, and
		// MuteSoundEvent receives this source.
		player.my_Audio = Source(playerObject, null, 0, false);
		Mute(playerObject, player.my_Audio);
		// The second argument of Sound is the clip length in seconds. For example, jump at 0.3 s
		// is 13,230 samples at 44,100 Hz.
		player.audio_PresentExplode = Sound("present_explode", 1);
		player.audio_GameOver = Sound("game_over", 2);
		player.jump = Sound("jump", 0.3f);
		player.audio_SpringJump = Sound("spring_jump", 0.4f);
		player.audio_SpringUp = Sound("spring_up", 0.3f);
		player.audio_ChargeJump = Sound("charge_jump", 0.4f);
		player.audio_ChargeJumpLoop = Sound("charge_jump_loop", 0.5f);
		player.audio_Step1 = Sound("step_1", 0.1f);
		player.audio_Step2 = Sound("step_2", 0.1f);
		// This mask equals the raycaster's layerToHit, 32.
		player.layer_UI = 1 << UILayer;
		GameObject title = Obj("Title", ui, 0, 10, 200);
		// The title is a child of the camera, at y 10 and z 200. Its 1 s clip plays when enabled
		// and is handed to the player.
		player.TitleAnimation = Anim(title, true, Clip("Take 001", 1));
		cameraBehaviour.playerPos = playerObject.transform;
		cameraBehaviour.playerRotation = playerObject.transform;
		cameraBehaviour.cameraRotatePivot = cameraParent.transform;
		// A bar 12 wide and 0.1 thick with a blank renderer, inactive until something shows it.
		GameObject highScoreObject = Model(Obj("High Score Object", null, 0, 0, 1, 12, 0.1f, 0.1f));
		highScoreObject.AddComponent<HighScoreObjectController>();
		highScoreObject.SetActive(false);
		Model(Obj("Tutorial Hand", null, 2, 3, 0)).AddComponent<DestroyAfterScore>();
		// The buttons update after the player, so the player sees the release of a press that pauses the game.
		GameObject raycaster = Obj("Button Raycaster");
		// The raycaster only hits layer 5. Its press and release sounds share one clipless source,
		// which MuteSoundEvent controls.
		RaycastController raycast = raycaster.AddComponent<RaycastController>();
		raycast.layerToHit = 1 << UILayer;
		raycast.button_Audio = Source(raycaster, null, 0, false);
		raycast.audio_Press = Sound("button_press", 0.1f);
		raycast.audio_Release = Sound("button_release", 0.1f);
		Mute(raycaster, raycast.button_Audio);

		// Main menu and in-game UI
		aspect.characterButton = Button("Character Button", ui, -4.25f, -8.610004f, 228.97f, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.character).transform;
		// The background image gets no renderer here; ChangeThemeController's setup near the end
		// of Build adds its only MeshRenderer.
		aspect.backgroundImage = Obj("Background Image", ui, 0, 0, 400, 2.631883f, 2.631882f, 5.263765f).transform;
		aspect.tutorial = Model(Obj("Tutorial", ui, -11.85f, 23.19f, 34.63f, 0.4237739f, 0.4237739f, 0.4237739f)).transform;
		// Hidden at start; the same object is handed to the player as pauseButton further down.
		GameObject pauseButton = Button("Pause Button", ui, 4.599f, 7.403f, 205.889f, ButtonController.ButtonType.simple, ButtonController.ButtonFunction.pause);
		pauseButton.SetActive(false);
		aspect.pauseButton = pauseButton.transform;
		GameObject coinCollectPoint = Obj("Coin Collect Point", ui, -6.408974f, 12.24241f, 305.6f);
		// The tag, the trigger and a 0.3 s clip that does not start on its own. The controller
		// receives the clip to play when coins arrive.
		coinCollectPoint.tag = "Coin Collect Point";
		Box(coinCollectPoint, true);
		coinCollectPoint.AddComponent<CoinCollectPointController>().collectCoinAnimation = Anim(coinCollectPoint, false, Clip("Take 001", 0.3f));
		aspect.coinCollectPoint = coinCollectPoint.transform;
		GameObject scoreObject = Obj("Current Score", ui, 4.95f, 9.1f, 223.242f);
		scoreObject.AddComponent<Scoring>().allNumber = digits;
		aspect.currentScore = scoreObject.transform;
		aspect.splashScreen = Model(Obj("Splash Screen", ui, -30.4f, 39.1f, 86.1f, 0.42f, 0.42f, 0.42f)).transform;
		GameObject coinCounter = Obj("Coin Counter", ui, -4, 12, 300);
		CoinController coins = coinCounter.AddComponent<CoinController>();
		coins.allNumber = digits;
		// The star icon sits 3 units to the right of the counter, inside it.
		coins.currencyStar = Model(Obj("Currency Star", coinCounter.transform, 3, 0, 0));
		// Empty marker; it receives the UnityAdsController once the Ads Reward template exists.
		GameObject adsRewardPoint = Obj("Ads Reward Point", ui, 0, 2, 290);
		GameObject pauseMenu = Obj("Pause Menu", ui, 0, 0, 250);
		GameObject countDown = Obj("Count Down", pauseMenu.transform);
		countDown.AddComponent<CountDownController>();
		// The 3 s countdown clip ends with CountDown_ResumeGame at 3 s. It does not start by
		// itself, and its parent Pause Menu starts hidden.
		Anim(countDown, false, Clip("Countdown", 3, 3, "CountDown_ResumeGame"));
		pauseMenu.SetActive(false);
		GameObject transition = Obj("Game Over Transition", ui, -0.06785583f, -0.03364563f, 215.3215f, 0.42f, 0.42f, 0.42f);
		GameOverTransition gameOverTransition = transition.AddComponent<GameOverTransition>();
		// The 1 s clip fires StartFadeInBackground halfway through. Model adds the renderer whose
		// material the transition receives.
		gameOverTransition.my_Animation = Anim(transition, false, Clip("Take 001", 1, 0.5f, "StartFadeInBackground"));
		gameOverTransition.gameOverBackgroundMat = Model(transition).GetComponent<Renderer>().material;
		aspect.gameOverTransition = transition.transform;
		GameObject powerBarObject = Obj("Power Bar", ui, 0, -3, 260);
		PowerBarController powerBar = powerBarObject.AddComponent<PowerBarController>();
		powerBar.powerBarAnim = Anim(Obj("Bar", powerBarObject.transform), false, Clip("animation_01", 1));
		// Idle comes first, so it is the top's default clip.
		powerBar.topAnimation = Anim(Obj("Top", powerBarObject.transform), false, Clip("Idle", 1), Clip("animation_01", 0.5f), Clip("animation_02", 0.5f));
		powerBar.parentPos = powerBarObject.transform;
		powerBar.UI_Layer = 1 << UILayer;
		// The catch area is a trigger 18 wide and 32 high, the same height as the camera's 32-unit
		// view. The power bar masks its raycasts with 1 << UILayer.
		powerBar.UI_Collider = Box(Obj("Power Bar Area", ui, 0, 0, 270, 18, 32, 1), true);

		// Game-over page
		gameOverPage = Obj("Game Over Page", ui);
		// The four pages are made before their contents so the player can reference them. The
		// character page alone is offset, to z 100.
		Transform page = gameOverPage.transform;
		settingPage = Obj("Setting Page", ui);
		characterPage = Obj("Character Page", ui, 0, 0, 100);
		gachaponPage = Obj("Gachapon Page", ui);
		// The player receives the pages and the UI objects it shows and hides, including the
		// character button taken back from aspect.
		player.gameoverMenu = gameOverPage;
		player.pauseMenu = pauseMenu;
		player.pauseButton = pauseButton;
		player.highScoreObject = highScoreObject;
		player.characterButton = aspect.characterButton.gameObject;
		player.characerPage = characterPage;
		// The three main buttons sit at z 300 on the game-over page. aspect also receives the
		// setting, leaderboard and share buttons.
		Button("Play Button", page, 0, -4, 300, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.play);
		Button("Rate Button", page, 4, -8, 300, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.rate);
		Button("Ads Button", page, -4, -8, 300, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.ads);
		aspect.gameOver_Setting = Button("Setting Button", page, 5.33f, -12.85f, 305.6f, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.setting).transform;
		aspect.gameOver_Leaderboard = Button("Leaderboard Button", page, -1.68f, -12.85f, 305.6f, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.leaderboard).transform;
		aspect.gameOver_Share = Button("Share Button", page, -5.55f, -12.85f, 305.6f, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.share).transform;
		// The score, record and coin bar below are children of this object, so scaling it through
		// aspect scales all three.
		Transform scaled = Obj("Game Over Object To Scale", page).transform;
		aspect.gameOver_ObjectToScale = scaled;
		GameObject finalScore = Obj("Final Score", scaled, 0, 8, 300);
		EndgameShowScore endScore = finalScore.AddComponent<EndgameShowScore>();
		endScore.allNumber = digits;
		endScore.scoringPos = Obj("Score Pos", finalScore.transform).transform;
		GameObject record = Obj("Record", scaled, 0, 4, 300);
		HighestScoreController highest = record.AddComponent<HighestScoreController>();
		highest.allNumber = digits;
		highest.highScorePos = Obj("High Score Pos", record.transform).transform;
		GameObject coinBarObject = Obj("Coin Bar", scaled, 0, 0, 300);
		CurrentCoinOnBar coinBar = coinBarObject.AddComponent<CurrentCoinOnBar>();
		coinBar.allNumber = digits;
		coinBar.scoringPos = Obj("Coin Bar Number Pos", coinBarObject.transform).transform;
		coinBar.barAnimation = Anim(Obj("Bar", coinBarObject.transform), false, Clip("Take 001", 1));
		coinBar.numberScaleAnimation = Anim(Obj("Number Scale", coinBarObject.transform), false, Clip("Take 001", 0.2f));
		coinBar.particle = Obj("Coin Bar Particle", coinBarObject.transform);
		coinBar.particle2 = Obj("Coin Bar Particle 2", coinBarObject.transform);
		coinBar.particle.SetActive(false);
		coinBar.particle2.SetActive(false);
		// The gacha box button lives on the coin bar, 6 units right, and starts hidden. Like every
		// Button, it is later given the page references.
		coinBar.gachaBox_Button = Button("Gacha Box Button", coinBarObject.transform, 6, 0, 0, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.play);
		coinBar.gachaBoxAnimation = Anim(Obj("Gacha Box Icon", coinBar.gachaBox_Button.transform), false, Clip("Take 001", 1));
		coinBar.gachaBox_Button.SetActive(false);
		coinBar.collectStarSound = Sound("collect_star", 0.2f);
		coinBar.myAudio = Source(coinBarObject, null, 0, false);
		Mute(coinBarObject, coinBar.myAudio);
		// This trigger must exist before the Ads Star loop. Each star finds it by this exact name,
		// and the lookup would find nothing if the name or order changed.
		Box(Obj("Star Collect Point", coinBarObject.transform, -6, 0, 0), true);
		GameObject adsReward = Prefab("Ads Reward");
		AdvertisementNumberFont rewardNumber = adsReward.AddComponent<AdvertisementNumberFont>();
		rewardNumber.allNumber = digits;
		rewardNumber.scoringPos = Obj("Reward Number Pos", adsReward.transform).transform;
		AdsStarExplodeController adsExplode = adsReward.AddComponent<AdsStarExplodeController>();
		// The 1 s clip plays when a copy is enabled and fires StartCollecting at 0.5 s.
		Anim(adsReward, true, Clip("Take 001", 1, 0.5f, "StartCollecting"));
		for (int i = 0; i < 3; i++) {
			// x = i − 1 places the three stars at −1, 0 and 1.
			GameObject star = Obj("Ads Star", adsReward.transform, i - 1, 2, 0, 0.5f, 0.5f, 0.5f);
			AdsStarCollectingController adsStar = star.AddComponent<AdsStarCollectingController>();
			adsStar.collectPoint = coinBarObject.transform.FindChild("Star Collect Point");
			Box(star, true);
			adsExplode.allStar.Add(adsStar);
		}
		// UnityAdsController receives the Ads Reward template.
		adsRewardPoint.AddComponent<UnityAdsController>().rewardPrefab = adsReward;
		// Hidden only after all its contents are built.
		gameOverPage.SetActive(false);

		// Settings page
		Button("Music Toggle", settingPage.transform, -3, 2, 300, ButtonController.ButtonType.toggle, ButtonController.ButtonFunction.music);
		// Toggle buttons use ButtonType.toggle; the rest of the page uses tabs.
		Button("Sound Toggle", settingPage.transform, 3, 2, 300, ButtonController.ButtonType.toggle, ButtonController.ButtonFunction.sfx);
		Button("Restore Button", settingPage.transform, 0, -3, 300, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.restore);
		Button("Setting Back Button", settingPage.transform, -5, 10, 300, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.setting_Back);
		// A bare object with no collider and no ButtonController; aspect only uses its transform.
		aspect.credit_BackButton = Obj("Credit Back Button", settingPage.transform, -5.303f, 9.839f, 304.311f).transform;
		settingPage.SetActive(false);

		// Character page
		Transform charPage = characterPage.transform;
		// Tagged "Select Character".
		GameObject select = Obj("Select Character", charPage);
		select.tag = "Select Character";
		GameObject row = Obj("Slot Row", charPage);
		// The controller sits on the page. It scrolls the Slot Row and only raycasts against layer
		// 8.
		CharacterScrollingController scrolling = characterPage.AddComponent<CharacterScrollingController>();
		scrolling.layerToHit = 1 << ScrollLayer;
		scrolling.scrollingObject = row.transform;
		// A trigger 20 wide and 4 high on the scroll layer, just in front of the row, at z 1.
		GameObject scrollArea = Obj("Scroll Area", charPage, 0, 0, 1, 20, 4, 1);
		scrollArea.layer = ScrollLayer;
		Box(scrollArea, true);
		// The dice slot is built by hand in the row at x −1.5. The generator only receives the
		// slot template as characterSlotPrefab.
		GameObject dice = Obj("dice", row.transform, -1.5f, 0, 0, 0.5f, 0.5f, 0.5f);
		dice.AddComponent<CharacterSlotController>();
		Box(dice, true);
		Model(Obj("Dice Model", dice.transform));
		CharacterSlotGenerator slots = row.AddComponent<CharacterSlotGenerator>();
		slots.characterSlotPrefab = slot;
		// Buy and Pick share the same spot. Buy starts hidden, so Pick is the one shown.
		slots.icon_Buy = Button("Buy Button", charPage, 0, -5, 0, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.usd);
		slots.icon_Pick = Button("Pick Button", charPage, 0, -5, 0, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.pick);
		slots.icon_Buy.SetActive(false);
		// One Focus Point transform is shared by the slot generator and the focus script.
		slots.focusPoint = Obj("Focus Point", charPage, 0, 1, -2).transform;
		slots.scrollingController = scrolling;
		slots.characterPage = characterPage;
		GameObject focusObject = Obj("Focus Trigger", charPage);
		Box(focusObject, true);
		SelectCharacterFocusScript focus = focusObject.AddComponent<SelectCharacterFocusScript>();
		focus.focusPoint = slots.focusPoint;
		focus.namingPos = Obj("Naming Pos", charPage, 0, 4, 0).transform;
		focus.descriptionPos = Obj("Description Pos", charPage, 0, 3, 0).transform;
		// The scroll sound comes from a clipless source on the focus trigger.
		focus.scroll_AudioSource = Source(focusObject, null, 0, false);
		focus.scroll_Sound = Sound("scroll", 0.1f);
		focus.transactionBackground = Obj("Transaction Background", charPage);
		aspect.character_BackButton = Button("Character Back Button", charPage, -3.772f, 7.219f, 0.164f, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.character_Back).transform;
		// The number display shares the digit list, and aspect receives its transform as
		// character_BottomNumber.
		GameObject number = Obj("Character Bottom Number", charPage, -3.705f, -7.489f, 0);
		CurrentCharacterNumber characterNumber = number.AddComponent<CurrentCharacterNumber>();
		characterNumber.allNumber = digits;
		characterNumber.CharacterNumPos = Obj("Number Pos", number.transform).transform;
		aspect.character_BottomNumber = number.transform;
		characterPage.SetActive(false);

		// Gachapon page
		Transform gachaPage = gachaponPage.transform;
		// The box root's clips are Gachapon_In (default, plays when enabled), which ends with
		// FinishInAnimation at 1 s, then attention, then Gachapon_Click2, which ends with
		// FinishClickAnimation at 1 s.
		GameObject boxRoot = Obj("Gacha Box Root", gachaPage, 0, 0, 300);
		gachaBox = boxRoot.AddComponent<GachaponBoxController>();
		Anim(boxRoot, true, Clip("Gachapon_In", 1, 1, "FinishInAnimation"), Clip("attention", 0.5f), Clip("Gachapon_Click2", 1, 1, "FinishClickAnimation"));
		gachaBox.gachapon_Audio = Source(boxRoot, "gachapon", 1, false);
		gachaBox.gacha_Box = Model(Obj("Gacha Box", boxRoot.transform));
		gachaBox.gacha_Highlight1 = Obj("Highlight 1", boxRoot.transform);
		gachaBox.gacha_Highlight2 = Obj("Highlight 2", boxRoot.transform);
		gachaBox.flash = Obj("Flash", boxRoot.transform).transform;
		// Two blank materials and two body/top colour pairs: red body with white top, and blue
		// body with yellow top.
		gachaBox.color_Body = new Material();
		gachaBox.color_Top = new Material();
		gachaBox.boxColor.Add(new GachaponBoxController.BoxColor { color_Body = Color.red, color_Top = Color.white });
		gachaBox.boxColor.Add(new GachaponBoxController.BoxColor { color_Body = Color.blue, color_Top = Color.yellow });
		gachaBox.button_Draw = Button("Draw Button", gachaPage, 0, -6, 300, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.gachapon_Draw);
		gachaBox.button_Pick = Button("Gachapon Play Button", gachaPage, 0, -10, 300, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.gachapon_Play);
		gachaBox.button_BuyAgain = Button("Buy Again Button", gachaPage, 5, -10, 300, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.gachapon_Buy);
		gachaBox.button_BuyAgainGrey = Model(Obj("Buy Again Grey", gachaPage, 5, -10, 300));
		gachaBox.button_Share = Button("Gachapon Share Button", gachaPage, -5, -10, 300, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.gachapon_share);
		Button("Gachapon Back Button", gachaPage, -5, 10, 300, ButtonController.ButtonType.tab, ButtonController.ButtonFunction.gachapon_Back);
		// Only the Draw button and the back button are visible when the page first opens.
		gachaBox.button_Pick.SetActive(false);
		gachaBox.button_BuyAgain.SetActive(false);
		gachaBox.button_BuyAgainGrey.SetActive(false);
		gachaBox.button_Share.SetActive(false);
		GameObject gachaObject = Obj("Gacha Controller", boxRoot.transform);
		GachaponController gacha = gachaObject.AddComponent<GachaponController>();
		gachaBox.gachaController = gacha;
		// The spawn point, the naming position and the two labels are at z −5, nearer the camera
		// than the box root.
		gacha.gachaSpawnPoint = Obj("Gacha Spawn Point", gachaObject.transform, 0, 2, -5).transform;
		gacha.namingPos = Obj("Gacha Naming Pos", gachaObject.transform, 0, 6, -5).transform;
		gacha.font_New = Model(Obj("New", gachaObject.transform, 0, 8, -5));
		gacha.font_TryAgain = Model(Obj("Try Again", gachaObject.transform, 0, 8, -5));
		gacha.font_New.SetActive(false);
		gacha.font_TryAgain.SetActive(false);
		gacha.cheeringSoundPrefab = cheer;
		gacha.confettiPrefab = confetti;
		gacha.confettiPos = Obj("Confetti Pos", gachaObject.transform, 0, 10, -5).transform;
		// The gacha controller receives the top-left coin counter itself.
		gacha.topLeftCoin = coinCounter;
		gachaponPage.SetActive(false);

		// Runs after the last Button call. A button created after this loop would lack the page
		// references.
		foreach (ButtonController button in buttons) {
			button.settingPage = settingPage;
			button.gameOverPage = gameOverPage;
			button.characterPage = characterPage;
			button.gachaponPage = gachaponPage;
			button.gachaponBoxController = gachaBox;
		}

		// Platforms, levels and the generator
		PlatformGenerator platformGenerator = generator.AddComponent<PlatformGenerator>();
		// One material per platform kind, shared by every platform of that kind. The same
		// instances are handed to each theme further down.
		GameObject platformRoot = Obj("Platforms");
		RandomPlatform randomPlatform = platformRoot.AddComponent<RandomPlatform>();
		Material platformMat = new Material(), springMat = new Material(), steelMat = new Material(), treadmillMat = new Material(), triggerMat = new Material();
		// The order matters: Platform's level argument indexes allLevel, so Basic is 0, Treadmill
		// 1 and Bonus 2. The levels unlock at scores 0, 5 and 10, with chances running from
		// 100→100, 30→60 and 20→40.
		Level(platformGenerator, "Basic", 0, 100, 100);
		Level(platformGenerator, "Treadmill", 5, 30, 60);
		Level(platformGenerator, "Bonus", 10, 20, 40);
		for (int i = 0; i < 4; i++) {
			// Four normal platforms in level 0, each with a reset controller whose present spawn
			// chance is 30.
			GameObject normal = Platform(platformGenerator, 0, "platform_normal", platformMat);
			PlatformResetController reset = normal.AddComponent<PlatformResetController>();
			reset.presentSpawnChance = 30;
			// j takes only −1 and 1, so each platform gets two presents, at x −2 and x 2.
			for (int j = -1; j <= 1; j += 2) {
				GameObject present = Obj("platform_present", normal.transform, j * 2, 1, 0);
				present.tag = "Rotate Trigger";
				Box(present, true);
				present.AddComponent<PlatformPresentController>().rotateAnimation = Anim(present, false, Clip("open", 1), Clip("looping_01", 0.5f), Clip("turn", 0.5f));
				reset.presentToRandom.Add(present);
			}
		}
		for (int i = 0; i < 2; i++) {
			GameObject spring = Platform(platformGenerator, 0, "platform_spring", springMat);
			// Three spring clips, none playing automatically.
			Anim(spring, false, Clip("animation_01", 0.2f), Clip("animation_02", 0.2f), Clip("animation_03", 0.3f));
			GameObject decor = Obj("Present Decor", spring.transform, 3, 1, 0);
			Box(decor, true);
			decor.AddComponent<PresentRotation>().rotateAnimation = Anim(decor, false, Clip("turn", 0.5f));
		}
		foreach (string side in new string[] { "C", "L", "R" }) {
			// Three treadmills, C, L and R, in level 1. Each has a 2 s looping clip of 88,200
			// samples.
			GameObject treadmill = Platform(platformGenerator, 1, "platform_treadmill_" + side, treadmillMat);
			treadmill.AddComponent<PlatformTreadmillSlowMotion>().thisAudio = Source(treadmill, "treadmill_loop", 2, true);
		}
		// The single rotating platform is also in level 1. Its spinner trigger carries the
		// rotation clip and the heart template.
		GameObject rotating = Platform(platformGenerator, 1, "platform_rotate", steelMat);
		GameObject spinner = Obj("Spinner", rotating.transform, 0, 1, 0);
		spinner.tag = "Rotate Trigger";
		Box(spinner, true);
		PlatformRotation rotation = spinner.AddComponent<PlatformRotation>();
		rotation.rotateAnimation = Anim(spinner, false, Clip("Take 001", 1));
		rotation.currencyHeartPrefab = heart;
		Source(spinner, "heart_drop", 0.5f, false);
		for (int i = 0; i < 2; i++) {
			GameObject bonus = Platform(platformGenerator, 2, "platform_bonus", triggerMat);
			// The mover starts at x −11.5 and the recycle trigger sits at 11.5, 23 units apart on
			// the platform. The block rides on the mover, which is its parentTransform.
			GameObject mover = Obj("Bonus Mover", bonus.transform, -11.5f, 0, 0);
			GameObject block = Model(Obj("Bonus Block", mover.transform, 0, 1, 0));
			Box(block, true);
			block.AddComponent<BonusPlatformBehaviour>().parentTransform = mover.transform;
			Box(Obj("Recycle Trigger", bonus.transform, 11.5f, 1, 0), true);
		}
		// This collects all 12 platforms in level order: 6 in Basic, 4 in Treadmill and 2 in
		// Bonus. Each is reparented under Platforms and added to RandomPlatform.
		foreach (PlatformGenerator.AllPlatform level in platformGenerator.allLevel) {
			foreach (GameObject platform in level.platform) {
				platform.transform.parent = platformRoot.transform;
				randomPlatform.platform.Add(platform);
				// Pooled platforms wait hidden until the generator places them; the normal ones hide themselves in Awake.
				if (platform.GetComponent<PlatformResetController>() == null) {
					platform.SetActive(false);
				}
			}
		}

		// Scenery: the pooled chunks, the birds and the theme objects
		DynamicRandomGenerator scenery = Obj("Scenery Generator").AddComponent<DynamicRandomGenerator>();
		// Fixed-distance mode with a y range of 10 to 20, starting at 10. The collect point is the
		// rig's marker 30 units below it.
		scenery.randomMode = DynamicRandomGenerator.RandomMode.Fixed_Distance;
		scenery.randomRange_Y = new Vector2(10, 20);
		scenery.startingPoint = 10;
		scenery.collectPoint = sceneryCollectPoint;
		Material bigRockMat = new Material(), smallRockMat = new Material(), otherMat = new Material();
		// Six inactive pooled chunks. Each has its own Collector child, and both are registered
		// with the generator as a pair.
		for (int i = 0; i < 6; i++) {
			GameObject chunk = Obj("Scenery " + i);
			Transform collector = Obj("Collector", chunk.transform).transform;
			GameObject falling = Obj("Falling Leaf", chunk.transform, -4, 6, 8);
			Model(Obj("Leaf", falling.transform));
			falling.AddComponent<FallingDownScript>().speed_Range = new Vector2(1, 3);
			Model(Obj("Drifting Cloud", chunk.transform, 0, 8, 12)).AddComponent<MovingSideScript>().speed_Range = new Vector2(0.5f, 1.5f);
			Model(Obj("Spinning Rock", chunk.transform, 5, 2, 10)).AddComponent<BackgroundObjectRandomRotate>();
			Obj("Flower Spot", chunk.transform, -2, 0, 4).AddComponent<GenerateFlower>().flowerPrefab = flower;
			GameObject tree = Obj("Tree", chunk.transform, 3, 4, 6);
			Anim(tree, false, Clip("Take 001", 1));
			// Each tree's trigger is a child with a default unit box and the BackgroundTrigger
			// script.
			Box(Obj("Tree Trigger", tree.transform), true).gameObject.AddComponent<BackgroundTrigger>();
			chunk.SetActive(false);
			scenery.randomObjectsArray.Add(new DynamicRandomGenerator.RandomObject { randomObject = chunk, collector = collector });
		}
		Obj("Background Objects").AddComponent<BackgroundObjectController>().particle_Bird_Prefab = birds;
		ChangeThemeController theme = Obj("Theme Controller").AddComponent<ChangeThemeController>();
		theme.background_Image = Model(aspect.backgroundImage.gameObject).GetComponent<MeshRenderer>();
		// Theme objects live under one root at z 20. Scenery gives each one a Model child with a
		// blank renderer.
		GameObject themes = Obj("Theme Scenery", null, 0, 0, 20);
		theme.cloud = Scenery(themes, "Cloud");
		theme.root = Scenery(themes, "Root");
		theme.big_Rock = Scenery(themes, "Big Rock");
		theme.big_Rock.AddComponent<BackgroundObjectRandomRotate>().rotateAround = BackgroundObjectRandomRotate.RotateAround.Y;
		theme.small_Stone = Scenery(themes, "Small Stone");
		theme.mario_Pipe = Scenery(themes, "Pipe");
		// Scenery already gave the Floating Wall a Model child; this call adds a second renderer
		// on the Floating Wall object itself.
		theme.mario_Floating_Wall = Model(Scenery(themes, "Floating Wall"));
		theme.mario_Floating_Wall.AddComponent<MovingSideScript>().speed_Range = new Vector2(1, 2);
		theme.mario_SideWall = Scenery(themes, "Side Wall");
		theme.rainbow_BlinkingStar = Scenery(themes, "Blinking Star");
		// The blinking star loops and plays automatically; the component added next is
		// RandomAnimationFrameRainbowStar.
		Anim(theme.rainbow_BlinkingStar, true, Loop(Clip("Take 001", 1)));
		theme.rainbow_BlinkingStar.AddComponent<RandomAnimationFrameRainbowStar>();
		theme.rainbow_ParticleStar = Scenery(themes, "Particle Star");
		theme.rainbow_ParticleStar.AddComponent<ParticleSystem>();
		theme.rainbow_Stone = Scenery(themes, "Rainbow Stone");
		theme.squirrel_Nut = Scenery(themes, "Nut");
		theme.pacman_Ghost = Scenery(themes, "Ghost");
		theme.pacman_Ghost.AddComponent<MovingSideGhostScript>().speed_Range = new Vector2(1, 2);
		theme.rabbit_Carrot = Scenery(themes, "Carrot");
		theme.pug_Bone = Scenery(themes, "Bone");
		theme.rainbow_Starfall = Scenery(themes, "Starfall");
		theme.rainbow_Starfall.AddComponent<FallingDownScript>().speed_Range = new Vector2(2, 4);
		theme.panda_Rock = Scenery(themes, "Panda Rock");
		theme.tutorial_Black = Scenery(themes, "Tutorial Black");
		theme.tutorial_White = Scenery(themes, "Tutorial White");
		// The order must match the list order inside Theme: normal, spring, steel, treadmill,
		// trigger, big rock, small rock, others.
		Material[] themeMats = { platformMat, springMat, steelMat, treadmillMat, triggerMat, bigRockMat, smallRockMat, otherMat };
		// Each theme gets one colour, its material shades, its fog, a named background material
		// and the flags that choose its scenery objects.
		Theme(theme.normal, "normal", themeMats, new Color(0.4f, 0.8f, 0.4f), new ChangeThemeController.BackgroundObject { cloud = true, root = true, big_Rock = true, small_Stone = true });
		Theme(theme.ironMan, "ironMan", themeMats, new Color(0.8f, 0.2f, 0.1f), new ChangeThemeController.BackgroundObject { big_Rock = true, small_Stone = true });
		Theme(theme.pacMan, "pacMan", themeMats, new Color(0.1f, 0.1f, 0.6f), new ChangeThemeController.BackgroundObject { pacman_Ghost = true });
		Theme(theme.mario, "mario", themeMats, new Color(0.9f, 0.6f, 0.2f), new ChangeThemeController.BackgroundObject { cloud = true, mario_Pipe = true, mario_Floating_Wall = true, mario_SideWall = true });
		Theme(theme.rainbow, "rainbow", themeMats, new Color(0.9f, 0.5f, 0.9f), new ChangeThemeController.BackgroundObject { cloud = true, rainbow_BlinkStar = true, rainbow_ParticleStar = true, rainbow_Stone = true, starfall = true });
		Theme(theme.squirrel, "squirrel", themeMats, new Color(0.6f, 0.4f, 0.2f), new ChangeThemeController.BackgroundObject { root = true, squirrel_Nuts = true });
		Theme(theme.rabbit, "rabbit", themeMats, new Color(0.9f, 0.9f, 0.7f), new ChangeThemeController.BackgroundObject { rabbit_Carrot = true });
		Theme(theme.pug, "pug", themeMats, new Color(0.7f, 0.7f, 0.7f), new ChangeThemeController.BackgroundObject { pug_Bone = true });
		Theme(theme.panda, "panda", themeMats, new Color(0.2f, 0.2f, 0.2f), new ChangeThemeController.BackgroundObject { panda_Rock = true });
		// Only these two themes have their tutorial colour set to White here.
		theme.pacMan.tutorial_Color = theme.panda.tutorial_Color = ChangeThemeController.Tutorial.White;
	}

	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, float sx = 1, float sy = 1, float sz = 1) {
		// The parent is set before the local values, so x, y, z and the scales are relative to the
		// parent, or world values when the parent is null.
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = new Vector3(sx, sy, sz);
		return go;
	}

	static GameObject Prefab(string name) {
		// The copy is inactive in the hierarchy because prefabs is inactive.
		return Obj(name, prefabs);
	}

	static GameObject Model(GameObject go) {
		// Adds a renderer with a new blank material; the object gets no mesh here.
		go.AddComponent<MeshRenderer>().material = new Material();
		return go;
	}

	static BoxCollider Box(GameObject go, bool trigger) {
		// A BoxCollider's default size is one unit, so the object's scale from Obj sets the box's
		// size.
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = trigger;
		return box;
	}

	static void Wall(GameObject go) {
		go.tag = "Wall";
		Box(go, false);
	}

	static AudioClip Sound(string name, float length) {
		// The sample count is the length times 44,100, truncated. For example, 0.3 s gives 13,230
		// mono samples.
		return AudioClip.Create(name, (int)(length * 44100), 1, 44100, false);
	}

	static AudioSource Source(GameObject go, string clip, float length, bool loop) {
		AudioSource source = go.AddComponent<AudioSource>();
		// A null name leaves the source without a clip, which is how the sources that play clips
		// from other fields are built.
		source.clip = clip == null ? null : Sound(clip, length);
		source.loop = loop;
		return source;
	}

	static void Mute(GameObject go, AudioSource source) {
		// MuteSoundEvent receives the source it mutes.
		go.AddComponent<MuteSoundEvent>().audioToMute = source;
	}

	// A clip of the given length; each (time, function) pair after it becomes an animation event.
	static AnimationClip Clip(string name, float length, params object[] events) {
		// Events come in (time, function) pairs; an odd count reads past the end of the array and
		// throws. Times go through Convert.ToSingle, so int and float literals both work. For
		// example, Clip("Take 001", 1, 0.3f, "StartCollectStar") makes a 1 s clip with one event
		// at 0.3 s.
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		for (int i = 0; i < events.Length; i += 2) {
			AnimationEvent animationEvent = new AnimationEvent();
			animationEvent.time = System.Convert.ToSingle(events[i]);
			animationEvent.functionName = (string)events[i + 1];
			clip.AddEvent(animationEvent);
		}
		return clip;
	}

	static AnimationClip Loop(AnimationClip clip) {
		// Changes the clip in place and returns the same clip, so it can wrap a Clip call.
		clip.wrapMode = WrapMode.Loop;
		return clip;
	}

	// The first clip is the default one; it plays on enable when playAutomatically.
	static Animation Anim(GameObject go, bool playAutomatically, params AnimationClip[] clips) {
		// Needs at least one clip, since clips[0] becomes the default. Each clip is registered
		// under its own name.
		Animation animation = go.AddComponent<Animation>();
		foreach (AnimationClip clip in clips) {
			animation.AddClip(clip, clip.name);
		}
		animation.clip = clips[0];
		animation.playAutomatically = playAutomatically;
		return animation;
	}

	static GameObject Button(string name, Transform parent, float x, float y, float z, ButtonController.ButtonType type, ButtonController.ButtonFunction function) {
		// Each button is 3 × 2 × 1 on the UI layer, with a trigger box. Of its six clips, only
		// Release has an event: TabRaycastEndInvoke, at its end at 0.1 s.
		GameObject go = Model(Obj(name, parent, x, y, z, 3, 2, 1));
		go.layer = UILayer;
		Box(go, true);
		Anim(go, false, Clip("Press", 0.05f), Clip("Release", 0.1f, 0.1f, "TabRaycastEndInvoke"), Clip("Press On", 0.05f), Clip("Release On", 0.1f), Clip("SetAsOff", 0.1f), Clip("Blink", 0.5f));
		ButtonController button = go.AddComponent<ButtonController>();
		button.buttonType = type;
		button.buttonFunction = function;
		// Registering the button here is what lets the closing loop in Build give it the pages.
		buttons.Add(button);
		return go;
	}

	static GameObject Character(string name, GameObject smoke) {
		GameObject go = Prefab(name);
		// The character's visible part is its Model child. That renderer's material goes into the
		// blink colours below.
		Material material = Model(Obj("Model", go.transform)).GetComponent<Renderer>().material;
		material.color = Color.white;
		AnimationClip jump = Clip("My_jump_01", 0.3f);
		if (name == "character_pug") {
			// The pug's first jump clip calls SmokeParticle at 0 s and JumpUpAnimation at 0.3 s.
			// Its DogAnimationController receives the Run Effect template and the character's own
			// transform.
			jump = Clip("My_jump_01", 0.3f, 0f, "SmokeParticle", 0.3f, "JumpUpAnimation");
			DogAnimationController dog = go.AddComponent<DogAnimationController>();
			dog.particlePrefab = smoke;
			dog.particlePos = go.transform;
			dog.playerAvatar = go.transform;
		}
		// My_idle comes first, so it is the default clip that plays when enabled. My_jump_03 hands
		// over through WalkAnimation at 0.3 s.
		Anim(go, true, Loop(Clip("My_idle", 1)), jump, Clip("My_jump_02", 0.3f), Clip("My_jump_03", 0.3f, 0.3f, "WalkAnimation"), Loop(Clip("My_walk", 0.5f)));
		go.AddComponent<CharacterAnimationController>();
		PlayerBlinkController blink = go.AddComponent<PlayerBlinkController>();
		PlayerBlinkController.CharacterMaterial colors = new PlayerBlinkController.CharacterMaterial();
		colors.material = material;
		colors.default_color = Color.white;
		colors.blink_color = Color.yellow;
		colors.max_color = Color.red;
		colors.grey_color = Color.grey;
		blink.characterMateriala.Add(colors);
		Source(go, null, 0, false);
		CharacterRandomEffect effect = go.AddComponent<CharacterRandomEffect>();
		effect.particleEffect = Obj("Character Particle", go.transform);
		effect.particleEffect.AddComponent<ParticleSystem>();
		// Each character gets one voice clip, named after the character and 0.8 s long (35,280
		// samples), with a 25 sound chance.
		effect.randomCharacterSound.Add(Sound(name + "_voice", 0.8f));
		effect.soundChance = 25;
		return go;
	}

	static void Level(PlatformGenerator generator, string name, int unlockScore, int startingChance, int maxChance) {
		// Appends to allLevel, so the call order sets each level's index.
		PlatformGenerator.AllPlatform level = new PlatformGenerator.AllPlatform();
		level.name = name;
		level.unlockScore = unlockScore;
		level.startingChance = startingChance;
		level.maxChance = maxChance;
		generator.allLevel.Add(level);
	}

	// A pooled platform: a solid top face, the trigger the feet and head use, its End Point, a bobbing model and a coin.
	static GameObject Platform(PlatformGenerator generator, int level, string name, Material material) {
		// Every platform is tagged "Platform", the same tag as the ground.
		GameObject go = Obj(name);
		go.tag = "Platform";
		Mesh mesh = new Mesh();
		// Eight corners of a box spanning x −5 to 5, y −1 to 0 and z −1 to 1.
		mesh.vertices = new Vector3[] { new Vector3(-5, 0, -1), new Vector3(5, 0, -1), new Vector3(5, 0, 1), new Vector3(-5, 0, 1), new Vector3(-5, -1, -1), new Vector3(5, -1, -1), new Vector3(5, -1, 1), new Vector3(-5, -1, 1) };
		// Eight triangles forming four faces: the top at y 0, the bottom at y −1, and the sides at
		// z −1 and z 1.
		mesh.triangles = new int[] { 0, 3, 2, 0, 2, 1, 4, 5, 6, 4, 6, 7, 0, 1, 5, 0, 5, 4, 3, 7, 6, 3, 6, 2 };
		go.AddComponent<MeshCollider>().sharedMesh = mesh;
		go.AddComponent<PlatformCollision>();
		GameObject model = Obj("Model", go.transform, 0, 0, 0, 10, 1, 2);
		model.AddComponent<MeshRenderer>().material = material;
		// Each model loops a 2 s clip from the start, and RandomAnimationFrame is added beside it.
		Anim(model, true, Loop(Clip("paltform_normal_animation", 2)));
		model.AddComponent<RandomAnimationFrame>();
		// End Point sits 6 units above the platform's top.
		Obj("End Point", go.transform, 0, 6, 0);
		// This trigger fills the same volume as the collision mesh: 10 × 1 × 2, centred at y −0.5.
		Box(Obj("Collision Trigger", go.transform, 0, -0.5f, 0, 10, 1, 2), true);
		GameObject coin = Obj("Coin", go.transform, 1, 0.75f, 0, 0.5f, 0.5f, 0.5f);
		// Gravity is off so the coin does not fall under the global −40.
		coin.AddComponent<Rigidbody>().useGravity = false;
		Box(coin, true);
		EnemyBehaviour enemy = coin.AddComponent<EnemyBehaviour>();
		enemy.enemyPivotPoint = coin.transform;
		enemy.parentToDestroy = coin;
		enemy.my_Audio = Source(coin, null, 0, false);
		Mute(coin, enemy.my_Audio);
		enemy.coin_AudioClip = Sound("coin", 0.3f);
		enemy.star_Animation = Anim(Model(Obj("Star Model", coin.transform)), false, Clip("Star_Dissappear", 1));
		// The coin's bottom and side triggers match the sizes and offsets of the player's Feet
		// Trigger and Side Trigger.
		GameObject bottom = Obj("Coin Bottom", coin.transform, 0, -0.6f, 0, 0.8f, 0.2f, 0.8f);
		Box(bottom, true);
		enemy.collisionTrigger = bottom.AddComponent<EnemyCollisionTriggerBottom>();
		GameObject coinSide = Obj("Coin Side", coin.transform, 0, 0, 0, 1.2f, 0.6f, 0.6f);
		Box(coinSide, true);
		coinSide.AddComponent<EnemyWallCollison>().enemyBehaviour = enemy;
		// level must be a valid index of allLevel, so Level must already have added that level.
		generator.allLevel[level].platform.Add(go);
		return go;
	}

	static GameObject Scenery(GameObject parent, string name) {
		// Each theme object is an empty holder whose Model child carries the renderer.
		GameObject go = Obj(name, parent.transform);
		Model(Obj("Model", go.transform));
		return go;
	}

	// Fills a theme with one colour per material list, shades of the theme's colour.
	static void Theme(ChangeThemeController.ThemeMaterial theme, string name, Material[] materials, Color color, ChangeThemeController.BackgroundObject scenery) {
		// Each list, in this order, gets one entry made from the material at the same index, so
		// materials needs at least eight entries.
		List<ChangeThemeController.MaterialVariable>[] lists = { theme.normalPlatform, theme.springPlatform, theme.steelPlatform, theme.TreadmillPlatform, theme.TriggerPlatform, theme.backgroundBigRock, theme.backgroundSmallRock, theme.others };
		for (int i = 0; i < lists.Length; i++) {
			ChangeThemeController.MaterialVariable variable = new ChangeThemeController.MaterialVariable();
			variable.material = materials[i];
			// The factor drops by 0.05 per list, from 1.0 to 0.65. For normal's green (0.4, 0.8,
			// 0.4), the treadmill list (i = 3) gets factor 0.85, giving (0.34, 0.68, 0.34).
			variable.color = Shade(color, 1f - i * 0.05f);
			lists[i].Add(variable);
		}
		theme.fog_Normal = new ChangeThemeController.FogSetting { fog_color = color, range_Start = 20, range_End = 80 };
		// Rain fog is half the theme colour and uses a range of 10 to 40 instead of 20 to 80. For
		// normal, that is (0.2, 0.4, 0.2).
		theme.fog_Rain = new ChangeThemeController.FogSetting { fog_color = Shade(color, 0.5f), range_Start = 10, range_End = 40 };
		theme.backgroundObject = scenery;
		theme.background_Material = new Material();
		theme.background_Material.name = name;
		theme.background_Material.color = color;
	}

	static Color Shade(Color color, float factor) {
		// The three-argument constructor sets alpha to 1, so the input colour's alpha is dropped.
		return new Color(color.r * factor, color.g * factor, color.b * factor);
	}
}
