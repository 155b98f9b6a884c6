/*
 * Drives the header bar over the menus. It shows the stored coins, player name and avatar, and
 * sends header buttons to the settings, profile, home and ad flows. Awake publishes the instance
 * through Share so other menus can call ChangeAvatar or updateCoins. Values come from
 * GameConstants, and each refresh runs through updateCoins.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeaderMenuListener : MonoBehaviour {

    public Text coinsLabel, playerName;
    int playerAvatarNumber;
    public Image PlayerAvatar;
    public InputField mainInputField;
    /// <summary>
    /// Set in Awake, so callers can reach it only after this component has awoken; a later header
    /// replaces the reference.
    /// </summary>
    public static HeaderMenuListener Share;

    void Awake()
    {
        Share = this;
    }

    void Start()
    {
        GameConstants.loadMySelectedTeam();
        ControllerScript.team1 = GameConstants.mySelectedTeam;
        // Must run before the next lines: it fills playerName.text from storage, and they copy
        // that text into the UFE character entry and tempPlayerName.
        updateCoins();
        coinsLabel.text = string.Empty + GameConstants.getCoins();
        mainInputField.text = GameConstants.getPlayerName();
        UFE.config.characters[GameConstants.getCurrentPlayer()].characterName = playerName.text;
        PlayerPrefs.SetString("tempPlayerName", playerName.text);
        ChangeAvatar();

    }
	// Update is called once per frame
	void Update () {

	}

    public void LockInput(InputField input)
    {
        // A non-empty entry is stored as the name; an empty field falls back to "You", both in
        // storage and on screen.
        if (input.text.Length > 0 && input.text != string.Empty)
        {
            PlayerPrefs.SetString("playerName", input.text);
            PlayerPrefs.Save();
            Debug.Log("Text has been entered");
            Debug.Log("temp player name" + input.text);
        }
        else if (input.text == string.Empty)
        {
            Debug.Log("Main Input Empty");
            PlayerPrefs.SetString("playerName", "You");
            input.text = "You";
        }
    }

    public void ChangeAvatar()
    {
        playerAvatarNumber = GameConstants.getCurrentPlayer() - 13; //-13 since the avatars stated from name 1 while the current player from 14
        Debug.Log("number issss " + playerAvatarNumber);
        PlayerAvatar.sprite = Resources.Load<Sprite>("CharacterAvatar/"+playerAvatarNumber);
    }

    public void updateCoins()
    {
		// Pops the label: it grows from zero scale with a bounce over 0.6 seconds, and a second
		// tween settles it at full scale. Both ignore time scale, so they still play while the
		// game is paused.
		iTween.ScaleFrom(coinsLabel.gameObject, iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f,"ignoretimescale",true,"EaseType","easeOutBounce"));
		iTween.ScaleTo(coinsLabel.gameObject, iTween.Hash("x",1,"y",1,"z",1,"Time",0.2f,"ignoretimescale",true,"EaseType","easeOutBounce","delay",0.05f));
		coinsLabel.text = string.Empty+GameConstants.getCoins();
        playerName.text = GameConstants.getPlayerName() + "";
        UFE.config.characters[GameConstants.getCurrentPlayer()].characterName = playerName.text;
    }

	public void settingsButtonClicked()
	{
		Instantiate(Resources.Load("SubMenus/SettingsMenu"));
	}
	public void addCoinsButtonClicked()
	{
		// Grants a flat 100 coins, for example 250 becomes 350, then refreshes the label.
		GameConstants.updateCoins(GameConstants.getCoins()+100);
		updateCoins();
	}
	public void updateProfileButtonClicked()
	{
		Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
    }
	public void homeButtonClicked()
	{
		
		// Home does nothing while the menu state is NONE or PLAYER_POSTCUSTOM_MENU; otherwise the
		// state becomes MAIN_MENU before the scene loads.
		if(MenuManager.state!=MenuManager.MenuState.NONE&&MenuManager.state!=MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU)
		{
			MenuManager.state=MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMainMenuScene();
		}
	}
	public void enableHomeButton()
	{
	}
	public void disableHomeButton()
	{
	}
	public void enableSettingButton()
	{
	}
	public void disableSettingButton()
	{
	}
	public void moreGamesButtonClicked()
	{
		// Both ad buttons take the same path: flag a rewarded ad and ask the AdController on the
		// UI-tagged object to act on it; with no such object nothing happens.
		GameObject root = GameObject.FindGameObjectWithTag("UI");
		if (root != null) { 
			AdConstants.currentState = AdConstants.States.OnRewarded;
			root.GetComponent<AdController>().ChangeState();
		}
	}
	public void WatchVideoAdsClicked()
	{
		GameObject root = GameObject.FindGameObjectWithTag("UI");
		if (root != null) { 
			AdConstants.currentState = AdConstants.States.OnRewarded;
			root.GetComponent<AdController>().ChangeState();
		}
		
	}
}
