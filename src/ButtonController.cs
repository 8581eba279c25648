/*
 * Turns raycast press events into button animations and game actions, with behaviour chosen by
 * buttonType. RaycastHitBegin, RaycastEnd, RaycastLossTracking and RaycastRetracking are the entry
 * points, and each switches on buttonType; simple buttons react only to RaycastEnd. Tab buttons
 * play press and release clips and carry out their buttonFunction in TabRaycastEndInvoke, which
 * the releaseOnHit flag gates. Toggle buttons flip isToggle on each release that lands on the
 * button and write it to GameMaster as the music or sound mute flag. OnEnable restores the off
 * state from PlayerPrefs.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour {
	
	
	
	/// <summary>
	/// Selects the set of handlers a button uses: tab carries out its action after a release,
	/// toggle switches between two states, and simple acts directly on a release that lands on the
	/// button.
	/// </summary>
	public enum ButtonType
	{
		tab,
		toggle,
        simple
	}
	
	/// <summary>
	/// Which method handles a value depends on buttonType: play has a branch in both the tab and
	/// simple paths, pause only in the simple path, and music and sfx only in the toggle path.
	/// </summary>
	public enum ButtonFunction
	{
		play,
		music,
		sfx,
		share,
		leaderboard,
		setting,
		character,
		rate,
		back,
        restore,
        pick,
        usd,
        pause,
        setting_Back,
        character_Back,
        gachapon_Back,
        gachapon_Play,
        gachapon_Buy,
        ads,
        gachapon_share,
        gachapon_Draw
	}

    public ButtonType buttonType;
    public ButtonFunction buttonFunction;
    public GameObject settingPage;
    public GameObject gameOverPage;
    public GameObject characterPage;
    public GameObject gachaponPage;
    /// <summary>
    /// Used only by gachapon_Buy and gachapon_Draw, and both skip the call when this is unassigned.
    /// </summary>
    public GachaponBoxController gachaponBoxController;



    // control animation
    private Animation buttonAnimation;


    // toggle member
    private bool isToggle;
    /// <summary>
    /// Set when a tab button is released while still hit and cleared by TabRaycastEndInvoke, so the
    /// action runs at most once per such release.
    /// </summary>
    private bool releaseOnHit;

    void Awake()
    {
        // Awake runs before OnEnable, so the component is already cached when OnEnable plays
        // SetAsOff. The GameObject needs an Animation with every clip named in this class.
        buttonAnimation = this.gameObject.GetComponent<Animation>();
    }

	// Use this for initialization
	void Start () {
        
	}

    public void RaycastHitBegin()
    {
        if (buttonType == ButtonType.tab)
        {
            TabRaycastBegin();
        }
        else if (buttonType == ButtonType.toggle)
        {
            ToggleRaycastBegin();
        }
    }

    /// <summary>
    /// This is the only entry point with a branch for the simple type, so simple buttons act only
    /// when a press ends.
    /// </summary>
    public void RaycastEnd(bool isHit)
    {
        if (buttonType == ButtonType.tab)
        {
            TabRaycastEnd(isHit);
        }
        else if (buttonType == ButtonType.toggle)
        {
            ToggleRaycastEnd(isHit);
        }
        else
        {
            SimpleRaycastEnd(isHit);
        }
    }

    /// <summary>
    /// Lost tracking means the ray left the button during a press: tab and toggle play their
    /// release clip without acting, and RaycastRetracking replays the press clip when the ray comes
    /// back.
    /// </summary>
    public void RaycastLossTracking()
    {
        if (buttonType == ButtonType.tab)
        {
            TabRaycastLossTracking();
        }
        else if (buttonType == ButtonType.toggle)
        {
            ToggleRaycastLossTracking();
        }
    }

    public void RaycastRetracking()
    {
        if (buttonType == ButtonType.tab)
        {
            TabRaycastRetracking();
        }
        else if (buttonType == ButtonType.toggle)
        {
            ToggleRaycastRetracking();
        }
    }

    /// <summary>
    /// A stored isOff plays SetAsOff and sets isToggle. Any other stored value leaves isToggle
    /// unchanged; it is not set back to false here.
    /// </summary>
    void OnEnable()
    {
        if (buttonType == ButtonType.toggle)
        {
            if (buttonFunction == ButtonFunction.music)
            {
                if (PlayerPrefs.GetString("musicIsOn") == "isOff")
                {
                    Debug.Log("SetAsOff");
                    buttonAnimation.Play("SetAsOff");
                    // Speed 0 holds SetAsOff at its first frame instead of letting it play
                    // through.
                    buttonAnimation["SetAsOff"].speed = 0;
                    isToggle = true;
                }
            }
            else if (buttonFunction == ButtonFunction.sfx)
            {
                if(PlayerPrefs.GetString("soundIsOn") == "isOff")
                {
                    Debug.Log("SetAsOff");
                    buttonAnimation.Play("SetAsOff");
                    buttonAnimation["SetAsOff"].speed = 0;
                    isToggle = true;
                }
            }
        }
    }

    /// <summary>
    /// Only a release that lands on the button counts, and play and pause are the only functions
    /// with a branch here.
    /// </summary>
    private void SimpleRaycastEnd(bool isHit)
    {
        if (isHit)
        {
            if (buttonFunction == ButtonFunction.play)
            { 
                // With 1000 coins or more, play swaps the game-over page for the gachapon page
                // instead of restarting. For example, 999 coins restarts and 1000 opens the
                // gachapon.
                if(GameMaster.instance.CurrentCoin >= 1000)
                {
                    gachaponPage.SetActive(true);
                    gameOverPage.SetActive(false);
                }
                else
                {
                    GameMaster.instance.GameIsRestart();
                }
            }
            else if (buttonFunction == ButtonFunction.pause)
            {
                GameMaster.instance.PauseGame = true;
                Debug.Log("pause button press");
            }
        }
    }

    #region TabButtonFunction
    void TabRaycastBegin()
    {
        buttonAnimation.Play("Press");
    }

    /// <summary>
    /// A release off the button plays nothing here, because TabRaycastLossTracking already played
    /// Release when the ray left.
    /// </summary>
    void TabRaycastEnd(bool isHit)
    {
        if (isHit)
        {
            buttonAnimation.Play("Release");
            releaseOnHit = true;
        }
    }
    /// <summary>
    /// Returns at once unless releaseOnHit is set, and clears it before acting, so further calls
    /// after one release do nothing.
    /// </summary>
    void TabRaycastEndInvoke()
    {
        if (!releaseOnHit) return;
        releaseOnHit = false;
        if (buttonFunction == ButtonFunction.play)
        {
            // Same 1000-coin rule as the simple play button.
            if(GameMaster.instance.CurrentCoin >= 1000)
            {
                gachaponPage.SetActive(true);
                gameOverPage.SetActive(false);
            }
            else
            {
                GameMaster.instance.GameIsRestart();
            }
        }
        else if(buttonFunction == ButtonFunction.character)
        {
            GameMaster.instance.GameStatus = GameMaster.GamePlayStatus.CharacterPage;
        }
        else if (buttonFunction == ButtonFunction.pick)
        {
            GameMaster.instance.CharacterPicked();
        }
        else if (buttonFunction == ButtonFunction.usd)
        {
            GameMaster.instance.CharacterPurchased();
            
        }
        else if (buttonFunction == ButtonFunction.setting)
        {
            settingPage.SetActive(true);
            gameOverPage.SetActive(false);
        }
        else if (buttonFunction == ButtonFunction.setting_Back)
        {
            settingPage.SetActive(false);
            gameOverPage.SetActive(true);
        }
        else if (buttonFunction == ButtonFunction.character_Back)
        {
            // Sets the status to MainMenu first, then hides the character page.
            GameMaster.instance.GameStatus = GameMaster.GamePlayStatus.MainMenu; 
            characterPage.SetActive(false);
        }
        else if (buttonFunction == ButtonFunction.gachapon_Back)
        {
            GameMaster.instance.GameIsRestart();
        }
        else if (buttonFunction == ButtonFunction.gachapon_Play)
        {
            // Copies the gachapon character into CurrentCharacter before the restart.
            GameMaster.instance.CurrentCharacter = GameMaster.instance.CurrentGachaCharacter;
                        GameMaster.instance.GameIsRestart();
        }
        else if (buttonFunction == ButtonFunction.gachapon_Buy)
        {
            if(gachaponBoxController != null)
                gachaponBoxController.BuyAgain();
        }
        else if (buttonFunction == ButtonFunction.gachapon_Draw)
        {
            if (gachaponBoxController != null)
                gachaponBoxController.Draw();
        }
        else if (buttonFunction == ButtonFunction.restore)
        {
            GameMaster.instance.RestorePurchase();
        }
        else if (buttonFunction == ButtonFunction.leaderboard)
        {
            Prime31.FlurryAnalytics.logEvent("Leaderboard Clicked", false);
            GameMaster.instance.ShowLeaderboard();
        }
        else if (buttonFunction == ButtonFunction.gachapon_share)
        {
            FacebookController.instance.ShareImage(GameMaster.instance.CurrentGachaCharacter);
            Prime31.FlurryAnalytics.logEvent("Share Character Clicked", false);
        }
        else if (buttonFunction == ButtonFunction.share)
        {
            // The score is only logged here; the image passed to ShareImage is the one named icon.
            Debug.Log("facebook share : " + GameMaster.instance.CurrentScore);
            FacebookController.instance.ShareImage("icon");
            Prime31.FlurryAnalytics.logEvent("Share Score Clicked", false);
        }
        else if (buttonFunction == ButtonFunction.ads)
        {
            UnityAdsController.instance.ShowAds();
        }
        else if (buttonFunction == ButtonFunction.rate)
        {
            Prime31.FlurryAnalytics.logEvent("Rating Clicked", false);
            Prime31.EtceteraAndroid.openReviewPageInPlayStore(false);
        }
    }
    void TabRaycastLossTracking()
    {
        buttonAnimation.Play("Release");
    }
    void TabRaycastRetracking()
    {
        buttonAnimation.Play("Press");
    }
    #endregion

    #region ToggleButtonFunction
    /// <summary>
    /// The press clip depends on the current state: Press when off, Press On when on.
    /// </summary>
    void ToggleRaycastBegin()
    {
        if (!isToggle)
        {
            buttonAnimation.Play("Press");
        }
        else
        {
            buttonAnimation.Play("Press On");
        }
    }

    void ToggleRaycastEnd(bool isHit)
    {
        if (isHit)
        {
            // The state flips only on a release that lands on the button. For example, an unmuted
            // music button goes from false to true, plays Release On and sets MuteMusic to true.
            isToggle = !isToggle;
            if (isToggle)
            {
                buttonAnimation.Play("Release On");
            }
            else
            {
                buttonAnimation.Play("Release");
            }
            if(buttonFunction == ButtonFunction.music)
            {
                GameMaster.instance.MuteMusic = isToggle;
                if(isToggle)
                {
                    Prime31.FlurryAnalytics.logEvent("Music Muted", false);       
                }
                else
                {
                    Prime31.FlurryAnalytics.logEvent("Music Unmuted", false); 
                }
            }
            else if (buttonFunction == ButtonFunction.sfx)
            {
                GameMaster.instance.MuteSound = isToggle;
                if (isToggle)
                {
                    Prime31.FlurryAnalytics.logEvent("Sound Muted", false);
                }
                else
                {
                    Prime31.FlurryAnalytics.logEvent("Sound Unmuted", false);
                }
            }
        }
    }
    /// <summary>
    /// The press ended off the button, so this returns to the release clip of the unchanged state.
    /// </summary>
    void ToggleRaycastLossTracking()
    {
        if (!isToggle)
        {
            buttonAnimation.Play("Release");
        }
        else
        {
            buttonAnimation.Play("Release On");
        }
    }
    void ToggleRaycastRetracking()
    {
        if (!isToggle)
        {
            buttonAnimation.Play("Press");
        }
        else
        {
            buttonAnimation.Play("Press On");
        }
    }
    #endregion

    /// <summary>
    /// Plays the Blink clip on the cached Animation.
    /// </summary>
    void CharacterButtonBlink()
    {
        buttonAnimation.Play("Blink");
    }
}
