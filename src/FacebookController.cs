/*
 * Shares a character unlock or the current score to Facebook through the Prime31 Android plugin.
 * ShareImage remembers the requested key in imageToShare and logs in when there is no valid
 * session; after login, sessionOpened calls it again with that key. Once both the email and
 * publish_actions permissions are held, the key picks an image and title and a stream.publish
 * dialog opens, which clears the remembered key.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class FacebookController : MonoBehaviour {

	public static FacebookController instance {get; private set;}
	
	public bool pendingPostImage = false;
	/// <summary>
	/// The text null, not a null reference, marks that no share is waiting.
	/// </summary>
	public string imageToShare = "null";
	
	void Awake() {
	    if (instance == null) {
	        instance = this;
	    }
	    else {
	        Destroy(gameObject);
		}
		
		// The session callback must be attached before a login started by ShareImage completes, or
		// the share would not resume.
		FacebookManager.sessionOpenedEvent += sessionOpened;
		FacebookAndroid.init( true );
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FacebookShare(){
		if( !FacebookAndroid.isSessionValid() )
		{
			FacebookAndroid.login();
		}else{
			
			CheckPermissions();

		}
	}
	
	public void ShareImage(string img){
		// The key is stored before the session check so it survives the login round trip.
		if(img!=null){
			imageToShare = img;
		}
		
		if( !FacebookAndroid.isSessionValid() )
		{
			FacebookAndroid.login();
			return;
		}

		// When permissions are missing, CheckPermissions has already asked for them and nothing is
		// posted now; imageToShare stays set, so the next sessionOpened retries the share.
		if(CheckPermissions()){
				
			// Keys not listed here post nothing and leave imageToShare set; icon shares the score,
			// and each character key shares that character's picture and name.
			switch (img)
			{
				case ("icon"):StreamPublishScore("http://share.example/fb_share/gameover.jpg");break;
				case ("character_android"):StreamPublish("http://share.example/fb_share/green_robot.jpg","Green Robot");break;
				case ("character_angryCube"):StreamPublish("http://share.example/fb_share/coo_coo_bird.jpg","Coo Coo Bird");break;
				case ("character_bear"):StreamPublish("http://share.example/fb_share/dark_choco.jpg","Dark Choco");break;
				case ("character_burger"):StreamPublish("http://share.example/fb_share/ramlee.jpg","Ramlee");break;
				case ("character_cai"):StreamPublish("http://share.example/fb_share/cai.jpg","Cai");break;
				case ("character_cat"):StreamPublish("http://share.example/fb_share/neow.jpg","Neow");break;
				case ("character_chicken"):StreamPublish("http://share.example/fb_share/pocok.jpg","Pocok");break;
				case ("character_crocodile"):StreamPublish("http://share.example/fb_share/super_dino.jpg","Super Dino");break;
				case ("character_crocodile_02"):StreamPublish("http://share.example/fb_share/lacaste.jpg","Locaste");break;
				case ("character_cubebro"):StreamPublish("http://share.example/fb_share/plumber.jpg","Plumber");break;
				case ("character_cupDrink"):StreamPublish("http://share.example/fb_share/xpresso.jpg","Xpresso");break;
				case ("character_duck"):StreamPublish("http://share.example/fb_share/donald.jpg","Donald");break;
				case ("character_elephant"):StreamPublish("http://share.example/fb_share/bluey.jpg","Bluey");break;
				case ("character_fa"):StreamPublish("http://share.example/fb_share/fa.jpg"," Fa");break;
				case ("character_frenchFries"):StreamPublish("http://share.example/fb_share/super_saiyan.jpg","Super Saiyan");break;
				case ("character_gong"):StreamPublish("http://share.example/fb_share/gong.jpg","Gong");break;
				case ("character_IronMan"):StreamPublish("http://share.example/fb_share/batteryboy.jpg","BatteryBoy");break;
				case ("character_ladybird"):StreamPublish("http://share.example/fb_share/ladybug.jpg","Ladybug");break;
				case ("character_mickeyMouse"):StreamPublish("http://share.example/fb_share/mini_mouse.jpg","Mini Mouse");break;
				case ("character_owl"):StreamPublish("http://share.example/fb_share/babu.jpg","Owl");break;
				case ("character_pacMan"):StreamPublish("http://share.example/fb_share/nom_nom_nom.jpg","Nom Nom Nom");break;
				case ("character_panda"):StreamPublish("http://share.example/fb_share/Bnw.jpg","BnW");break;
				case ("character_papoi"):StreamPublish("http://share.example/fb_share/papoi.jpg","Papoi");break;
				case ("character_penguin"):StreamPublish("http://share.example/fb_share/DJ_elsa.jpg","DJ Elsa");break;
				case ("character_pig"):StreamPublish("http://share.example/fb_share/porco_rico.jpg","Porco Rico");break;
				case ("character_pug"):StreamPublish("http://share.example/fb_share/kaeden.jpg","Kaeden");break;
				case ("character_rabbit_02"):StreamPublish("http://share.example/fb_share/paul.jpg","Paul");break;
				case ("character_squirrel"):StreamPublish("http://share.example/fb_share/nuttie.jpg","Nuttie");break;
				case ("character_unicorn"):StreamPublish("http://share.example/fb_share/pony.jpg","Pony");break;
				case ("character_xi"):StreamPublish("http://share.example/fb_share/xi.jpg","Xi");break;
			}
			
		}
		

	}
	
	void StreamPublish(string imgURL, string title){
		
		// Clearing the key first stops a later sessionOpened from posting the same share again.
		imageToShare = "null";
		
		Dictionary<string, string> args = new Dictionary<string, string>();
		args.Add( "link", "http://share.example/download/download.html" );
		args.Add( "name", title );
		args.Add( "picture", imgURL );
		args.Add( "caption", "I've just unlocked a new character! Cubey Jump is an endless jumping game where you can collect and play tons of colourful characters. Cubey-jump to infinity and beyond!" );
		FacebookAndroid.showDialog( "stream.publish", args );
	}
	
	void StreamPublishScore(string imgURL){
		
		imageToShare = "null";
		
		Dictionary<string, string> args = new Dictionary<string, string>();
		args.Add( "link", "http://share.example/download/download.html" );
		args.Add( "name", "Cuby Jump" );
		args.Add( "picture", imgURL );
		// The caption reads GameMaster's current score at the moment the dialog opens.
		args.Add( "caption", "I got "+GameMaster.instance.CurrentScore+" points in Cubey Jump! Can you beat my score?" );
		FacebookAndroid.showDialog( "stream.publish", args );
	}
	
	void sessionOpened()
	{
		
		// With no pending share, a new session only checks permissions, which requests any that
		// are missing.
		if(imageToShare!="null"){
			ShareImage(imageToShare);
		}else{
			CheckPermissions();
		}
	}
	
	public bool CheckPermissions(){
		if( !FacebookAndroid.isSessionValid() )
		{
			FacebookAndroid.login();
			return false;
		}
		
		// Counts how many of the two required permissions the session lists; both are needed, so
		// grant must reach 2.
		int grant = 0;
		foreach (string item in FacebookAndroid.getSessionPermissions())
		{
			if(item == "email" || item == "publish_actions"){
				Debug.Log("have : "+item);
				grant++;
			}
		}
		if(grant >= 2){
			return true;
		}else{
			string[] permission = new string[]{"publish_actions","email"};
			Debug.Log("request permission");
			// Asks for publishing and email permission with the audience limited to the user, then
			// returns false so the caller holds off.
			FacebookAndroid.reauthorizeWithPublishPermissions( permission, FacebookSessionDefaultAudience.OnlyMe );
			
		}
		return false;
	}
}
