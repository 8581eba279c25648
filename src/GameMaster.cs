/*
 * Holds the game's saved progress and shared state in one scene object and tells other scripts
 * about changes through static events. Awake sets the static instance, picks a random default
 * character, labels the screen shape, and either loads or seeds coins, best score, owned
 * characters and audio switches in PlayerPrefs. Start then handles Google Play Games sign-in,
 * analytics and in-app billing setup. Most property setters save to PlayerPrefs and raise the
 * matching event. Purchases go from PurchaseCharacter to the billing plugin and come back through
 * GoogleIABManager callbacks, which add the character to the owned list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Prime31;

public class GameMaster : MonoBehaviour {
	
	/// <summary>
	/// Static events let scripts react without holding a reference to this object. Each raise below
	/// checks for null first, because an event with no subscribers is null.
	/// </summary>
	public delegate void SoundMute();
	public delegate void SoundUnmute();
	public static event SoundMute SoundMuteEvent;
	public static event SoundUnmute SoundUnmuteEvent;
	
	/// <summary>
	/// Music gets its own delegates and events, and its own saved key, separate from sound effects.
	/// </summary>
	public delegate void MusicMute();
	public delegate void MusicUnmute();
	
	public delegate void GameStart();
	public delegate void GameOver();
	public static event GameStart GameStartEvent;
	public static event GameOver GameOverEvent;
	public delegate void GameRestart();
	
	public delegate void CharacterPick();
	public delegate void CharacterChanged();
	public delegate void CharacterPurchase();
	public delegate void Status_CharacterPage();
	public delegate void Status_MainPage();
	public delegate void GamePause();
	public delegate void GameUnpause ();
	
	/// <summary>
	/// success is true only when raised from AndroidPurchaseSucceeded; the failure and cancel
	/// handlers pass false.
	/// </summary>
	public delegate void PurchaseComplete(bool success);
	
	public static event MusicMute MusicMuteEvent;
	public static event MusicUnmute MusicUnmuteEvent;
	
	public static event GameRestart GameRestartEvent;
	
	public static event CharacterPick CharacterPickEvent;
	public static event CharacterChanged CharacterChangedEvent;
	public static event CharacterPurchase CharacterPurchaseEvent;
	public static event Status_CharacterPage InCharacterPageEvent;
	public static event Status_MainPage MainPageEvent;
	
	public static event GamePause GamePauseEvent;
	public static event GameUnpause GameUnpauseEvent;
	
	public static event PurchaseComplete PurchaseCompleteEvent;

	/// <summary>
	/// Assigned in Awake. Readers of GameMaster.instance must not run before that, and a later
	/// GameMaster replaces the reference.
	/// </summary>
	public static GameMaster instance{ get; private set; }
	
	/// <summary>
	/// Names of owned characters, stored under the ownedCharacter key through PlayerPrefsX. Awake
	/// replaces the list, so values set in the inspector are discarded.
	/// </summary>
	public List<string> ownedCharacter;
	public List<GameObject> allCharacter;
	public List<GameObject> allCharacterNaming;
	public List<GameObject> allCharacterDescription;
	public int StartingCharacter;
	/// <summary>
	/// Chosen in Awake from height divided by width. At a ratio of 1.2 or less no branch matches,
	/// and the inspector value stays.
	/// </summary>
	public string aspectRatio;
	
	private string currentGachaCharacter;

	private void Awake () {
		
		// Integer Random.Range excludes the upper bound, so randomChar is 0, 1 or 2, and each of
		// the three characters is equally likely. It is saved only on a first run, or by
		// CurrentCharacter when its key is missing.
		int randomChar = Random.Range(0,3);
		
		if(randomChar == 0){
			defaultCharacter = "character_chicken";
		}else if(randomChar == 1){
			defaultCharacter = "character_duck";
		}else {
			defaultCharacter = "character_cat";
		}
		
		instance = this;
		Application.targetFrameRate = 60;
		
		// The float cast stops integer division. A portrait 1080x1920 screen gives 1.78, which is
		// above 1.75, so it is labelled 16:9. A 1536x2048 screen gives 1.33 and lands on 4:3.
		float ratio = (float)Screen.height / Screen.width;
		if(ratio > 1.75){
			aspectRatio = "16:9";
		}else if(ratio > 1.65){
			aspectRatio = "17:10";
		}else if(ratio > 1.55){
			aspectRatio = "16:10";
		}else if(ratio > 1.4){
			aspectRatio = "3:2";
		}else if(ratio > 1.2){
			aspectRatio = "4:3";
		}
		
		Debug.Log ("aspectRatio : " + aspectRatio);
		
		ownedCharacter = new List<string>();
		
		// A missing ownedCharacter key marks a first run: the random default becomes the only
		// owned character, and coins, best score and audio switches are seeded. Otherwise the
		// saved values go straight into the backing fields, so the setters' save and leaderboard
		// side effects do not run.
		if (!PlayerPrefs.HasKey("ownedCharacter")) {
			ownedCharacter.Add (defaultCharacter);
			PlayerPrefs.SetInt("currentCoin",0);
			PlayerPrefs.SetInt ("highestScore", 0);
			PlayerPrefs.SetString("soundIsOn", "isOn");
			PlayerPrefs.SetString("musicIsOn", "isOn");
		}else{
			ownedCharacter = PlayerPrefsX.GetStringArray("ownedCharacter").ToList<string>();
			currentCoin = PlayerPrefs.GetInt("currentCoin");
			highestScore = PlayerPrefs.GetInt("highestScore");
		}
		// Saved on both paths, so from the next launch the key exists and the seeding branch is
		// skipped.
		PlayerPrefsX.SetStringArray("ownedCharacter",ownedCharacter.ToArray());
		
	}
	
	/// <summary>
	/// Static, so it survives scene reloads. Only the first Start after launch checks sign-in and
	/// tries silent authentication.
	/// </summary>
	public static bool signInGooglePlay = true;
	void Start () {
	
	
		if(signInGooglePlay){
			if(PlayGameServices.isSignedIn()){
				GuiTextDebug.debug("is SignedIn");
			}else{
				GuiTextDebug.debug("is Not SignedIn");
				PlayGameServices.attemptSilentAuthentication();
			}
			signInGooglePlay = false;
		}
		
		
		// Runs on every Start, unlike the one-time sign-in above.
		FlurryAnalytics.startSession("FLURRY_API_KEY", false);  // Android key
		
		Init_GoogleIAB();
		
		// Only an explicit isOff turns muting on. Going through the setters raises the mute events
		// so listeners match the saved state.
		if(PlayerPrefs.GetString("soundIsOn") == "isOff"){
			MuteSound = true;	
		}
		if(PlayerPrefs.GetString("musicIsOn") == "isOff"){
			MuteMusic = true;
		}
	}
	
	/// <summary>
	/// Starts billing with the app's public key, then queries inventory. The result arrives in
	/// queryInventorySucceededEvent, which restores earlier purchases.
	/// </summary>
	void Init_GoogleIAB(){
		GuiTextDebug.debug("Init_GoogleIAB");
		string key = "GOOGLE_PLAY_PUBLIC_KEY";
		
		GoogleIAB.init(key);
		IAB_QueryInventory();
		
	}
	
	void IAB_QueryInventory(){
		
		// Product ids sent to the inventory query. RestoreWithID turns each returned purchase back
		// into a character name.
		var skus = new string[] {
			"cubyjump.character.babu",
			"cubyjump.character.batteryboy",
			"cubyjump.character.bluey",
			"cubyjump.character.bnw",
			"cubyjump.character.cai",
			"cubyjump.character.angrycube",
			"cubyjump.character.darkchoco",
			"cubyjump.character.djelsa",
			"cubyjump.character.donald",
			"cubyjump.character.fa",
			"cubyjump.character.gong",
			"cubyjump.character.kaeden",
			"cubyjump.character.ladybug",
			"cubyjump.character.locaste",
			"cubyjump.character.minimouse",
			"cubyjump.character.neow",
			"cubyjump.character.nomnomnom",
			"cubyjump.character.nuttie",
			"cubyjump.character.papoi",
			"cubyjump.character.paul",
			"cubyjump.character.plumber",
			"cubyjump.character.pocok",
			"cubyjump.character.pony",
			"cubyjump.character.porcorico",
			"cubyjump.character.ramlee",
			"cubyjump.character.superdino",
			"cubyjump.character.supersaiyan",
			"cubyjump.character.xi",
			"cubyjump.character.xpresso"	
        };

        GoogleIAB.queryInventory( skus );
	}
	
	/// <summary>
	/// Billing results arrive as static plugin events. OnDestroy removes these handlers so the
	/// plugin stops calling a destroyed object.
	/// </summary>
	void OnEnable(){
		GoogleIABManager.billingSupportedEvent     += AndroidBillingLive;
		GoogleIABManager.purchaseSucceededEvent    += AndroidPurchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent       += AndroidPurchaseFailed;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
	}
	void OnDestroy(){
		GoogleIABManager.billingSupportedEvent     -= AndroidBillingLive;
		GoogleIABManager.purchaseSucceededEvent    -= AndroidPurchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent       -= AndroidPurchaseFailed;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}
	
	/// <summary>
	/// The score for the current match, kept in memory only; nothing here saves it.
	/// </summary>
	private int currentScore;
	public int CurrentScore{
		set{
			currentScore = value;
		}
		get{
			return currentScore;
		}
	}
	
	private int currentCoin;
	/// <summary>
	/// Every assignment saves the total at once. Awake fills the field directly, so loading does
	/// not write the value back.
	/// </summary>
	public int CurrentCoin{
		set{
			currentCoin = value;
			PlayerPrefs.SetInt("currentCoin",currentCoin);
		}
		get{
			return currentCoin;
		}
	}
	
	private int currentMatchCoin;
	public int CurrentMatchCoin{
		set{
			currentMatchCoin = value;
		}
		get{
			return currentMatchCoin;
		}
	}
	
	private int highestScore;
	/// <summary>
	/// Each assignment saves the value and submits it to the leaderboard. Nothing here compares it
	/// with the old best, so callers decide whether a score is a new high.
	/// </summary>
	public int HighestScore {
		get { return highestScore; }
		set {
			highestScore = value;
			PlayerPrefs.SetInt ("highestScore", value);
			PlayGameServices.submitScore("LEADERBOARD_ID", value, string.Empty );
		}
	}
	
	/// <summary>
	/// If the player is not signed in, this starts interactive sign-in, and the leaderboard is not
	/// shown in that call.
	/// </summary>
	public void ShowLeaderboard(){
		if(PlayGameServices.isSignedIn()){
			GuiTextDebug.debug("is signedIn leaderboard");
			PlayGameServices.showLeaderboards();
		}else{
			GuiTextDebug.debug("is not signedIn leaderboard");
			PlayGameServices.authenticate();
		}
	}
	
	public enum GamePlayStatus{ MainMenu, InGame, GameOver, CharacterPage, Pause };
	public GamePlayStatus status;
	/// <summary>
	/// Only CharacterPage and MainMenu raise an event. Setting InGame, GameOver or Pause just
	/// stores the value.
	/// </summary>
	public GamePlayStatus GameStatus{
		get{
			return status;
		}
		set{
			status = value;
			if(status == GamePlayStatus.CharacterPage){
				if(InCharacterPageEvent != null){
					InCharacterPageEvent();
				}
			}else if (status == GamePlayStatus.MainMenu){
				if(MainPageEvent != null){
					MainPageEvent();
				}
			}		
		}
	}
	
	private bool isPause;
	/// <summary>
	/// Writes the status field directly, so GameStatus page events do not fire. It also calls
	/// PlayerBehaviour.instance, which must exist whenever this is set.
	/// </summary>
	public bool PauseGame{
		get{
			return isPause;
		}
		set{
			isPause = value;
			if(isPause){
				status = GamePlayStatus.Pause;
				if(GamePauseEvent != null){
					GamePauseEvent();
				}
				PlayerBehaviour.instance.GamePause();
			}else{
				status = GamePlayStatus.InGame;
				if(GameUnpauseEvent != null){
					GameUnpauseEvent();
				}
				PlayerBehaviour.instance.GameUnpause();
			}
		}
	}
	

	/// <summary>
	/// Runs on both pause and resume callbacks, but acts only while InGame. Pausing changes the
	/// status to Pause, so the next callback does nothing.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if(GameStatus == GamePlayStatus.InGame){
			Debug.Log("OnApplicationPause : " + pauseStatus);
			PauseGame = true;
		}
 	} 
	
	private	bool soundMute;
	/// <summary>
	/// Every assignment saves isOn or isOff and raises the matching event, even when the value has
	/// not changed. MuteSoundEvent components listen for these.
	/// </summary>
	public bool MuteSound{
		get{
			return soundMute;
		}
		set{
			soundMute = value;
			if(soundMute){
				PlayerPrefs.SetString("soundIsOn", "isOff");
				if(SoundMuteEvent != null){
					SoundMuteEvent();	
				}
			}else{
				PlayerPrefs.SetString("soundIsOn", "isOn");
				if(SoundUnmuteEvent != null){
					SoundUnmuteEvent();	
				}
			}
		
		}	
	}
	
	private	bool musicMute;
	/// <summary>
	/// Same pattern as MuteSound, using the musicIsOn key and the music events.
	/// </summary>
	public bool MuteMusic{
		get{
			return musicMute;
		}
		set{
			musicMute = value;
			if(musicMute){
				PlayerPrefs.SetString("musicIsOn", "isOff");
				if(MusicMuteEvent != null){
					MusicMuteEvent();	
				}
			}else{
				PlayerPrefs.SetString("musicIsOn", "isOn");
				if(MusicUnmuteEvent != null){
					MusicUnmuteEvent();	
				}
			}
			
		}	
	}
	
	private bool gameStart;
	/// <summary>
	/// Once gameStart is true, later assignments are ignored and it cannot be cleared on this
	/// instance. While it is false, any assignment raises GameStartEvent, even assigning false.
	/// </summary>
	public bool GameIsStart{
		get{
			return gameStart;
		}
		set{
			if(gameStart == false){
				gameStart = value;
				if(GameStartEvent != null){
					GameStartEvent();	
				}
			}
		}	
	}
	
	private bool gameOver;
	/// <summary>
	/// The event fires on every assignment of true, repeats included. Assigning false only clears
	/// the flag.
	/// </summary>
	public bool GameIsOver{
		get{
			return gameOver;
		}
		set{
			gameOver = value;
			if(GameOverEvent != null && gameOver ){
				
				GameOverEvent();	
			}
		}	
	}
	
	/// <summary>
	/// GameOverTransition listens for this to play its transition and reload MainGame.
	/// </summary>
	public void GameIsRestart(){
		
		if(GameRestartEvent != null){
			GameRestartEvent();	
		}
	}
	
	public void CharacterPicked(){
		if(CharacterPickEvent != null){
			CharacterPickEvent();	
		}
	}
	
	
	/// <summary>
	/// These return the live lists, not copies, so a caller's edits change this object's data.
	/// </summary>
	public List<GameObject> AllCharacterList(){
		return allCharacter;
	}
	
	public List<GameObject> AllCharacterNamingList(){
		return allCharacterNaming;
	}
	
	public List<GameObject> AllCharacterDescriptionList(){
		return allCharacterDescription;
	}
	
	public List<string> OwnedCharacter(){
		return ownedCharacter;	
	}
	
	/// <summary>
	/// Checks the cached currentCoin and leaves the deduction to CoinController. For example, with
	/// 50 coins UsedCoin(30) returns true, and UsedCoin(60) returns false with nothing spent.
	/// </summary>
	public bool UsedCoin(int amount){

		if(currentCoin >= amount){
			CoinController.instance.AddToTotalCoin(-amount);
			return true;
		}else{
			return false;	
		}
	}
	
	
	/// <summary>
	/// Awake overwrites this initial value with one of three random characters.
	/// </summary>
	string defaultCharacter ="character_cubebro";
	
	/// <summary>
	/// Matching uses ==, so it is exact and case-sensitive. A duplicate is logged and skipped;
	/// otherwise the name is appended and the whole list is saved again.
	/// </summary>
	public void AddNewCharacterToList(string name){
		
		for(int i = 0; i < ownedCharacter.Count; i++){
			if(ownedCharacter[i] == name){
				GuiTextDebug.debug("already owned : " + name);
				return;
			}
		}
			GuiTextDebug.debug("add character : " + name);
	
			ownedCharacter.Add(name);
			PlayerPrefsX.SetStringArray("ownedCharacter",ownedCharacter.ToArray());
		
	}
	
	/// <summary>
	/// A plain holder for the gacha result; nothing here saves or loads it.
	/// </summary>
	public string CurrentGachaCharacter{
		get{return currentGachaCharacter;}
		set{currentGachaCharacter = value;}
	}
	
	private string currentCharacter;
	/// <summary>
	/// The getter loads lazily. On the first read it takes the saved name, or saves
	/// defaultCharacter if none exists, and copies it into CurrentCharacterInUsed, which raises
	/// CharacterChangedEvent. The setter saves the name but does not touch CurrentCharacterInUsed
	/// or the event.
	/// </summary>
	public string CurrentCharacter{
		get { 
			if (currentCharacter == null){
				
				if(!PlayerPrefs.HasKey("currentCharacterName")){
					PlayerPrefs.SetString("currentCharacterName", defaultCharacter);
					currentCharacter = defaultCharacter;
					CurrentCharacterInUsed = currentCharacter;
				}else{
					currentCharacter = PlayerPrefs.GetString("currentCharacterName");
					CurrentCharacterInUsed = currentCharacter;
				}
			}
			return currentCharacter;
		}
		set {
			currentCharacter = value;
			PlayerPrefs.SetString("currentCharacterName", currentCharacter);
		}	
	}
	
	private string currentCharacterInUsed;
	/// <summary>
	/// Every assignment raises CharacterChangedEvent, including the one made on CurrentCharacter's
	/// first read.
	/// </summary>
	public string CurrentCharacterInUsed{
		get { return currentCharacterInUsed;}
		set {
			currentCharacterInUsed = value;
			if(CharacterChangedEvent != null){
				CharacterChangedEvent();	
			}
		}	
	}
	
	/// <summary>
	/// Returns to the single default character. The CurrentCharacter setter saves the name, then
	/// the one-item list is saved. CurrentCharacterInUsed is not updated here.
	/// </summary>
	public void ResetCharacter(){
		ownedCharacter.Clear();
		ownedCharacter.Add(defaultCharacter);
		CurrentCharacter = defaultCharacter;
		PlayerPrefsX.SetStringArray("ownedCharacter",ownedCharacter.ToArray());
	}
	
	public void CharacterPurchased(){
		if(CharacterPurchaseEvent != null){
			CharacterPurchaseEvent();	
		}
	}
	
	/// <summary>
	/// Set only by the billing-supported callback. Until it arrives, DynamicPurchaseMethod starts
	/// no purchase.
	/// </summary>
	bool isIABSupport;

	/// <summary>
	/// Guards against overlapping purchases. PurchaseCharacter returns early while it is true, and
	/// the succeeded and failed callbacks clear it.
	/// </summary>
	bool purchasing;
	public bool Purchasing
	{
		set
		{
			purchasing = value;
		}
		get
		{
			return purchasing;
		}
	}
	
	/// <summary>
	/// Without billing support no request is sent and the guard is cleared. No
	/// PurchaseCompleteEvent is raised on this path.
	/// </summary>
	void DynamicPurchaseMethod(string id){
		if(isIABSupport){
			GoogleIAB.purchaseProduct(id);
			GuiTextDebug.debug("isIABSupport : true");
		}else{
			purchasing = false;
			GuiTextDebug.debug("isIABSupport : false");
		}
	}
	
	void AndroidBillingLive(){
		GuiTextDebug.debug("isIABSupport : ");
		isIABSupport = true;
	}
	
	
	/// <summary>
	/// A null purchasingObject means no purchase was started through PurchaseCharacter on this
	/// instance, so the product id is mapped to a character the way a restore is. Otherwise the
	/// object's name is what gets saved, so it must match the character names used elsewhere.
	/// </summary>
	void AndroidPurchaseSucceeded( GooglePurchase purchase )
	{

		GuiTextDebug.debug("purchaseSuccessfulEvent : " + purchase);
		if(purchasingObject == null){
			RestoreWithID(purchase.productId);
			return;
		}
		
		// Calls SetDefaultColor on the object's PlayerBlinkController child before the character
		// is recorded as owned.
		purchasingObject.GetComponentInChildren<PlayerBlinkController>().SetDefaultColor();
		
		AddNewCharacterToList(purchasingObject.name);
		Debug.Log("AddNewCharacterToList : " + purchasingObject.name);
		
		purchasing = false;

		if(PurchaseCompleteEvent != null){
			PurchaseCompleteEvent(true);	
		}
	}
	
	
	/// <summary>
	/// Clears the purchase guard and passes false to PurchaseCompleteEvent listeners; the error
	/// text is only logged.
	/// </summary>
	void AndroidPurchaseFailed(string error, int response){
		GuiTextDebug.debug("AndroidPurchaseFailed: " + error);
		purchasing = false;
		
		if(PurchaseCompleteEvent != null){
			PurchaseCompleteEvent(false);	
		}
	}
	
	
	
	/// <summary>
	/// Each returned purchase is replayed through RestoreWithID, which skips characters already
	/// owned, so the startup query and a manual one never add the same character twice. The alert
	/// appears only when RestorePurchase started the query.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus ){
		GuiTextDebug.debug("queryInventorySucceededEvent: ");
		for(int i = 0; i < purchases.Count; i++){
			GuiTextDebug.debug("RestoreWithID: " + purchases[i].productId);
			RestoreWithID(purchases[i].productId);
		}
		//Restore Completed
		if(manualRestore){
			
			manualRestore = false;
			RestoreComplete();
		}
		GuiTextDebug.debug( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
	}
	
	void queryInventoryFailedEvent( string error ){
		GuiTextDebug.debug("queryInventoryFailedEvent: " + error);
	}

	void paymentQueueUpdatedDownloadsEvent()
	{
	}
	


	
	/// <summary>
	/// Ignored while another purchase is pending. The object's name picks the product id, exactly
	/// the reverse of RestoreWithID's pairs, so a new character needs a branch in both. A name with
	/// no branch stores purchasingObject but starts nothing.
	/// </summary>
	public void PurchaseCharacter(GameObject obj){
		
		Debug.Log("PurchaseCharacter");
		if(purchasing){
			return;
		}
		purchasingObject = obj;
		
		if(obj.name == "character_angryCube")
		{
			DynamicPurchaseMethod("cubyjump.character.angrycube");
			purchasing = true;
		}else if(obj.name == "character_owl")
		{
			DynamicPurchaseMethod("cubyjump.character.babu");
			purchasing = true;
		}else if(obj.name == "character_IronMan")
		{			
			DynamicPurchaseMethod("cubyjump.character.batteryboy");
			purchasing = true;
		}else if(obj.name == "character_elephant")
		{
			DynamicPurchaseMethod("cubyjump.character.bluey");
			purchasing = true;
		}else if(obj.name == "character_cai")
		{
			DynamicPurchaseMethod("cubyjump.character.cai");
			purchasing = true;
		}else if(obj.name == "character_bear")
		{
			DynamicPurchaseMethod("cubyjump.character.darkchoco");
			purchasing = true;
		}else if(obj.name == "character_penguin")
		{
			DynamicPurchaseMethod("cubyjump.character.djelsa");
			purchasing = true;
		}else if(obj.name == "character_duck")
		{
			DynamicPurchaseMethod("cubyjump.character.donald");
			purchasing = true;
		}else if(obj.name == "character_fa")	
		{
			DynamicPurchaseMethod("cubyjump.character.fa");
			purchasing = true;
		}else if(obj.name == "character_gong")	
		{
			DynamicPurchaseMethod("cubyjump.character.gong");
			purchasing = true;
		}else if(obj.name == "character_android")
		{			
			DynamicPurchaseMethod("cubyjump.character.greenrobot");
			purchasing = true;
		}else if(obj.name == "character_pug")
		{
			DynamicPurchaseMethod("cubyjump.character.kaeden");
			purchasing = true;
		}else if(obj.name == "character_ladybird")
		{
			DynamicPurchaseMethod("cubyjump.character.ladybug");
			purchasing = true;
		}else if(obj.name == "character_crocodile_02")	
		{
			DynamicPurchaseMethod("cubyjump.character.locaste");
			purchasing = true;
		}else if(obj.name == "character_mickeyMouse")
		{
			DynamicPurchaseMethod("cubyjump.character.minimouse");
			purchasing = true;
		}else if(obj.name == "character_cat")
		{
			DynamicPurchaseMethod("cubyjump.character.neow");
			purchasing = true;
		}else if(obj.name == "character_pacMan")
		{
			DynamicPurchaseMethod("cubyjump.character.nomnomnom");
			purchasing = true;
		}else if(obj.name == "character_squirrel")
		{
			DynamicPurchaseMethod("cubyjump.character.nuttie");
			purchasing = true;
		}else if(obj.name == "character_papoi")
		{
			DynamicPurchaseMethod("cubyjump.character.papoi");
			purchasing = true;
		}else if(obj.name == "character_rabbit_02")
		{
			DynamicPurchaseMethod("cubyjump.character.paul");
			purchasing = true;
		}else if(obj.name == "character_cubebro")
		{
			DynamicPurchaseMethod("cubyjump.character.plumber");
			purchasing = true;
		}else if(obj.name == "character_chicken")
		{
			DynamicPurchaseMethod("cubyjump.character.pocok");
			purchasing = true;
		}else if(obj.name == "character_unicorn")
		{
			DynamicPurchaseMethod("cubyjump.character.pony");
			purchasing = true;
		}else if(obj.name == "character_pig")
		{
			DynamicPurchaseMethod("cubyjump.character.porcorico");
			purchasing = true;
		}else if(obj.name == "character_burger")
		{
			DynamicPurchaseMethod("cubyjump.character.ramlee");
			purchasing = true;
		}else if(obj.name == "character_crocodile")
		{
			DynamicPurchaseMethod("cubyjump.character.superdino");
			purchasing = true;
		}else if(obj.name == "character_frenchFries")
		{
			DynamicPurchaseMethod("cubyjump.character.supersaiyan");
			purchasing = true;
		}else if(obj.name == "character_xi")
		{
			DynamicPurchaseMethod("cubyjump.character.xi");
			purchasing = true;
		}else if(obj.name == "character_cupDrink")
		{
			DynamicPurchaseMethod("cubyjump.character.xpresso");
			purchasing = true;
		}else if(obj.name == "character_panda")
		{
			DynamicPurchaseMethod("cubyjump.character.bnw");
			purchasing = true;
			
		}
		
	}
	
	
	/// <summary>
	/// Set by PurchaseCharacter and read by AndroidPurchaseSucceeded to know which character was
	/// bought.
	/// </summary>
	GameObject purchasingObject;
		
		
	/// <summary>
	/// Ids that match no branch are ignored.
	/// </summary>
	void RestoreWithID(string id)
	{
		Debug.Log("restore with ID : " + id + " : finish");
		if(id == "cubyjump.character.angrycube")
		{
			AddNewCharacterToList("character_angryCube");
		}else if(id == "cubyjump.character.babu")
		{
			AddNewCharacterToList("character_owl");
		}else if(id == "cubyjump.character.batteryboy")
		{
			AddNewCharacterToList("character_IronMan");
		}else if(id == "cubyjump.character.bluey")
		{
			AddNewCharacterToList("character_elephant");
		}else if(id == "cubyjump.character.bnw")
		{
			AddNewCharacterToList("character_panda");
		}else if(id == "cubyjump.character.cai")
		{
			AddNewCharacterToList("character_cai");
		}else if(id == "cubyjump.character.darkchoco")
		{
			AddNewCharacterToList("character_bear");
		}else if(id == "cubyjump.character.djelsa")
		{
			AddNewCharacterToList("character_penguin");
		}else if(id == "cubyjump.character.donald")
		{
			AddNewCharacterToList("character_duck");
		}else if(id == "cubyjump.character.fa")
		{
			AddNewCharacterToList("character_fa");
		}else if(id == "cubyjump.character.gong")
		{
			AddNewCharacterToList("character_gong");
		}else if(id == "cubyjump.character.greenrobot")
		{
			AddNewCharacterToList("character_android");
		}else if(id == "cubyjump.character.kaeden")
		{
			AddNewCharacterToList("character_pug");
		}else if(id == "cubyjump.character.ladybug")
		{
			AddNewCharacterToList("character_ladybird");
		}else if(id == "cubyjump.character.locaste")
		{
			AddNewCharacterToList("character_crocodile_02");
		}else if(id == "cubyjump.character.minimouse")
		{
			AddNewCharacterToList("character_mickeyMouse");
		}else if(id == "cubyjump.character.neow")
		{
			AddNewCharacterToList("character_cat");
		}else if(id == "cubyjump.character.nomnomnom")
		{
			AddNewCharacterToList("character_pacMan");
		}else if(id == "cubyjump.character.nuttie")
		{
			AddNewCharacterToList("character_squirrel");
		}else if(id == "cubyjump.character.papoi")
		{
			AddNewCharacterToList("character_papoi");
		}else if(id == "cubyjump.character.paul")
		{
			AddNewCharacterToList("character_rabbit_02");
		}else if(id == "cubyjump.character.plumber")
		{
			AddNewCharacterToList("character_cubebro");
		}else if(id == "cubyjump.character.pocok")
		{
			AddNewCharacterToList("character_chicken");
		}else if(id == "cubyjump.character.pony")
		{
			AddNewCharacterToList("character_unicorn");
		}else if(id == "cubyjump.character.porcorico")
		{
			AddNewCharacterToList("character_pig");
		}else if(id == "cubyjump.character.ramlee")
		{
			AddNewCharacterToList("character_burger");
		}else if(id == "cubyjump.character.superdino")
		{
			AddNewCharacterToList("character_crocodile");
		}else if(id == "cubyjump.character.supersaiyan")
		{
			AddNewCharacterToList("character_frenchFries");
		}else if(id == "cubyjump.character.xi")
		{
			AddNewCharacterToList("character_xi");
		}else if(id == "cubyjump.character.xpresso")
		{
			AddNewCharacterToList("character_cupDrink");
		}
	}
	
	void purchaseCancelledEvent( string error )
	{
		Debug.Log("purchaseCancelledEvent");
		purchasing = false;
		if(PurchaseCompleteEvent != null){
			PurchaseCompleteEvent(false);	
		}
	}
	
	
	void purchaseFailedEvent( string error )	
	{
		Debug.Log("purchaseFailedEvent");
		purchasing = false;
		if(PurchaseCompleteEvent != null){
			PurchaseCompleteEvent(false);	
		}
		
	}

	
	/// <summary>
	/// Separates a restore the user asked for from the startup inventory query, so only the first
	/// ends with an alert.
	/// </summary>
	bool manualRestore;
	public void RestorePurchase(){
		manualRestore = true;
		IAB_QueryInventory();
	}
	
	
	
	/// <summary>
	/// Shows a native Android alert with a single OK button; nothing waits for it to close.
	/// </summary>
	void RestoreComplete()
	{
		EtceteraAndroid.showAlert("Restore Purchase","Restore Completed", "OK");
		Debug.Log("RestoreComplete : ");
	}
}
