/*
 * Runs the player profile screen, where the user picks one of twelve numbered characters, buys
 * locked ones with coins and confirms a name. The selection is read as a number n from a button's
 * name. It picks SelectorImage and locks entry n-1, price itemPrice[n-1] and stored player id
 * n+13, so button 1 is player 14. Selecting rebuilds the preview model under PlayerPostion. Buying
 * and confirming go through GameConstants, and the header is refreshed through HeaderMenuListener
 * so its coins and avatar match.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class UserProfileData : MonoBehaviour {
    public enum customPlayerMenuState
    {
        NONE,
        SKIN_MENU,
        SHIRT_MENU,
        BAND_MENU,
        TROUSER_MENU,
        BELT_MENU,
        HAIR_MENU
    }

    public Text nameLabel, ageLabel,status, itemCost;
	public GameObject okButton, buyButton,PlayerPostion,Player ;
	string itemName;
	/// <summary>
	/// Number of the chosen selection button; it stays 0 until ItemButtonClicked runs, and
	/// okBtnClicked reads 0 as no new choice.
	/// </summary>
	public int buttonNumber;
	public Material bg,ground;
    public GameObject[] locks;
    string playerName;
	int age;
    public Image[] SelectorImage;
    public static customPlayerMenuState customMenuState;
    public GameObject closeBtn;

	string[] arrayOfTeamLogo;
	Transform mainCamera;
	Vector3 camInit,camFace,camShirt,camLegs;

	public static UserProfileData Share;
	int indexOfTeam1 = 1;
	void Awake()
	{
		Share = this;
	}
    // Use this for initialization
    void Start()
    {
        // Clears all twelve selector highlights before the current one is marked below.
        for (int i = 0; i < 12; i++)
        {
            SelectorImage[i].enabled = false;
        }
		// Needs HeaderMenuListener.Share to be set already, so the header must have awoken before
		// this Start runs.
		HeaderMenuListener.Share.ChangeAvatar();

        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		camInit = mainCamera.transform.position;
		camFace = new Vector3 (-1.5f, 8f, -15f);
		camShirt = new Vector3 (-1.5f,7f,-15f);
		camLegs = new Vector3 (-1.5f, 4f, -15f);
        nameLabel.text = GameConstants.getPlayerName();
		status.text = string.Empty;

       buyButton.SetActive(false);
		okButton.SetActive(true);

        GameConstants.unlockLimitedItems();
        // Lock i belongs to player id i+14, so an already unlocked item loses its lock overlay.
        for (int i = 0; i < locks.Length; i++)
        {
            if (GameConstants.isItemUnlocked("Player" + (i+14)))
            {
                Destroy(locks[i].gameObject);
            }
        }

        // Maps the stored id to a model number: for example 16 gives 3, which loads Players/3 and
        // highlights selector index 2.
        int playerNumber = GameConstants.getCurrentPlayer() - 13;
        Player = Instantiate(Resources.Load("Players/" + playerNumber)) as GameObject;
        Player.transform.parent = PlayerPostion.transform;
        Player.transform.localPosition = new Vector3(0, 0, 0);
        Player.transform.localScale = new Vector3(3000, 3000, 3000);
        SelectorImage[playerNumber - 1].enabled = true;

        // Integer Random.Range excludes the upper bound, so one of Start1 to Start6 plays on the
        // shared Karatte controller.
        int animationNumber = UnityEngine.Random.Range(1, 7);
        Animator a = Player.GetComponent<Animator>();
        a.runtimeAnimatorController = Resources.Load("Players/" + "Karatte") as RuntimeAnimatorController;
        a.Play("Start" + animationNumber);
        Player.transform.localRotation = Quaternion.Euler(0, 180f, 0);
    }
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void backButtonClicked()
	{
		Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);
	}

	public void okBtnClicked()
	{
		playerName = nameLabel.text;
		
		// An empty name leaves the stored playerName unchanged.
		if (nameLabel.text != string.Empty) {
			PlayerPrefs.SetString ("playerName", playerName);
		} else {
		}
        PlayerPrefs.SetString("tempPlayerName", GameConstants.getPlayerName());
        PlayerPrefs.Save();

        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
                       GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }

		// A chosen button n is saved as player id n+13, for example 3 saves 16, and the avatar is
		// refreshed. In both branches the screen returns to the main menu one second later.
		if (buttonNumber != 0) {

			Debug.Log ("///////////////////// " + buttonNumber);
            GameConstants.saveCurrentPlayer(buttonNumber + 13);
            HeaderMenuListener.Share.ChangeAvatar();
            Invoke("backButtonClicked", 1);
		} else if (buttonNumber == 0) {
            Invoke("backButtonClicked", 1);

        }

	}

	public void ItemButtonClicked(GameObject buttonClicked)
	{
        for (int i = 0; i < 12; i++)
        {
            SelectorImage[i].enabled = false;
        }
        // Int32.Parse throws if the clicked object's name is not a whole number. The value indexes
        // the twelve selectors, so it must lie between 1 and 12.
        buttonNumber = Int32.Parse(buttonClicked.name);
        SelectorImage[buttonNumber - 1].enabled = true;

        // Unlocked items show OK; locked ones show Buy, with itemPrice[n-1] as the cost.
        if (GameConstants.isItemUnlocked("Player" + (buttonNumber + 13))) {
				buyButton.SetActive (false);
				okButton.SetActive (true);
			} else {
				okButton.SetActive (false);
				buyButton.SetActive (true);
                itemCost.text = string.Empty + GameConstants.itemPrice[buttonNumber-1];
			}
            // The old preview model is destroyed and replaced with Players/n, set up the same way
            // as in Start.
            Destroy(Player.gameObject);
            Player = Instantiate(Resources.Load("Players/" + buttonNumber)) as GameObject;
            Player.transform.parent = PlayerPostion.transform;
            Player.transform.localPosition = new Vector3(0, 0, 0);
            Player.transform.localScale = new Vector3(3000, 3000, 3000);
            int animationNumber = UnityEngine.Random.Range(1, 7);
            Animator a = Player.GetComponent<Animator>();
            a.runtimeAnimatorController = Resources.Load("Players/" + "Karatte") as RuntimeAnimatorController;
            a.Play("Start" + animationNumber);
            Player.transform.localRotation = Quaternion.Euler(0, 180f, 0);
	}

    void InstantiatePlayer()
    {
        
        GameObject playerMenu = Instantiate(Resources.Load("Menus/PlayerMenu")) as GameObject;
        playerMenu.transform.parent = transform.root.gameObject.transform;
        playerMenu.transform.position = new Vector3(-268.6f, -161.28f, -65.28f);
        playerMenu.transform.localScale = new Vector3(300, 300, 300);
    }

    public void unlockItem(){

		// Buys the current selection when the coins cover its price. With 500 coins and a price of
		// 300, 200 remain, the item is unlocked and its lock overlay is removed.
		if(GameConstants.getCoins() >= GameConstants.itemPrice[buttonNumber-1]){
			GameConstants.updateCoins( GameConstants.getCoins()-GameConstants.itemPrice[buttonNumber-1] );
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            GameConstants.unlockItem("Player" + (buttonNumber + 13));
            Destroy(locks[buttonNumber - 1].gameObject);
			buyButton.SetActive(false);
			okButton.SetActive(true);
			status.text = "bought successfully";
		}else{
			status.text = "not enough Coins";
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		}
		// The status message is cleared half a second later in both outcomes.
		Invoke("hideCoinStatusLabel", 0.5f);
	}

	void hideCoinStatusLabel(){
    status.text = string.Empty;
	}

	public void selectPlayer()
	{
	}
    public void unlockItemThroughAdd()
    {
        Debug.Log(".............PPP");
        // Unlocks the current selection without charging coins, then reruns the lock sweep from
        // Start and resets the OK and Buy buttons.
        GameConstants.unlockItem("Player" + (buttonNumber + 13));

        for (int i = 0; i < locks.Length; i++)
        {
            if (GameConstants.isItemUnlocked("Player" + (i+14)))
            {
                Destroy(locks[i].gameObject);
            }
        }
        if (GameConstants.isItemUnlocked("Player" + (buttonNumber + 13)))
        {
            buyButton.SetActive(false);
            okButton.SetActive(true);
        }
        else
        {
            okButton.SetActive(false);
            buyButton.SetActive(true);
            itemCost.text = string.Empty + GameConstants.itemPrice[buttonNumber - 1];
        }
    }
    public void WatchAddAlertDialog()
    {
        Instantiate(Resources.Load("SubMenus/UnlockCharacterDialog"));
    }
}
