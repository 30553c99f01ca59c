/*
 * Runs the level select screen. Start marks level 1 as cleared, greys out locked buttons and shows
 * an interstitial ad. A button press passes its name to levelClicked, which picks the time limit
 * and enemy count, lets userPressed open scene 2 only when that level's cleared flag is 1, and
 * then saves both values to PlayerPrefs for MainGame.Start to read in the mission scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Names nine screen regions with the fixed codes 0 through 8.
/// </summary>
public enum TouchPosition {
	Top = 0,	
	Middle = 1,	
	Bottom = 2,
	TopLeft = 3,
	TopRight = 4,
	MiddleLeft = 5,
	MiddleRight = 6,
	BottomLeft = 7,
	BottomRight = 8
}

public class SelectLevel : MonoBehaviour {

	/// <summary>
	/// Keep their last values between clicks, 0 before the first.
	/// </summary>
	private float seconds;
	private int enemies;
	public AudioClip clickSound;


	//images
	public Sprite lockedImage;
	public Sprite unlockedImage;

	public Image level1Button;
	public Image level2Button;
	public Image level3Button;
	public Image level4Button;
	public Image level5Button;
	public Image level6Button;
	public Image level7Button;
	public Image level8Button;
	public Image level9Button;
	public Image level10Button;



	// Use this for initialization
	void Start () {
		// Level 1's flag is written on every visit, so it never shows as locked and userPressed(1)
		// always passes.
		Debug.Log("function called");
		PlayerPrefs.SetInt("level1Cleared" , 1);
		PlayerPrefs.Save();
		//adding lock and unlock images
		checkForLevelUnlocks();
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
	}
	
	// Update is called once per frame
	void Update () {
	   if(Input.GetKeyDown(KeyCode.Escape)){
		  backClicked();
	   }
	}
	
	public void backClicked(){
		GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// A name outside "lvl1" to "lvl10" skips userPressed but still saves the previous seconds and
	/// enemies; on a first such click both are 0.
	/// </summary>
	public void levelClicked(string buttonName){
		GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
		if(buttonName == "lvl1"){
			seconds = 30;
			enemies = 2;
			userPressed(1);
		}else if(buttonName == "lvl2"){
			seconds = 60;
			enemies= 4;
			userPressed(2);
		}else if(buttonName == "lvl3"){
			seconds = 60;
			enemies = 5;
			userPressed(3);
		}else if(buttonName == "lvl4"){
			seconds = 60;
			enemies = 6;
			userPressed(4);
		}else if(buttonName == "lvl5"){
			seconds = 75;
			enemies = 7;
			userPressed(5);
		}else if(buttonName == "lvl6"){
			seconds = 75;
			enemies = 8;
			userPressed(6);
		}else if(buttonName == "lvl7"){
			seconds = 90;
			enemies = 9;
			userPressed(7);
		}else if(buttonName == "lvl8"){
			seconds = 100;
			enemies = 10;
			userPressed(8);
		}else if(buttonName == "lvl9"){
			seconds = 100;
			enemies = 11;
			userPressed(9);
		}else if(buttonName == "lvl10"){
			seconds = 120;
			enemies = 13;
			userPressed(10);
		}
		
		// These writes come after userPressed has requested scene 2 in the same call;
		// MainGame.Start reads both keys in the new scene.
		PlayerPrefs.SetFloat("timeToComplete", seconds);
		PlayerPrefs.SetInt("enemiesToKill",enemies);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Builds the key from the number, so 3 gives "level3Cleared". Three outcomes: a stored 1 saves
	/// currentLevel and loads scene 2; a missing key shows the Sorry popup; any other stored value
	/// does nothing.
	/// </summary>
	void userPressed(int lvlNumber)
	{
		if(PlayerPrefs.HasKey("level" + lvlNumber + "Cleared"))
		{
			if(PlayerPrefs.GetInt("level" + lvlNumber + "Cleared") == 1)
			{
                PlayerPrefs.SetInt("currentLevel" , lvlNumber);
                PlayerPrefs.Save();
				Application.LoadLevel(2);
			}
		}
		else {
            //alert  for sorry
            GameObject.Find("PopupManager").GetComponent<PopUpManager>().DisplayPopUp();
            GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpHeadingText.text = "Sorry";
            GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpMessageText.text = "Please unlock this level first by playing the previous levels";

        }

	}
	
	/// <summary>
	/// Stops at the first level from 2 to 10 whose flag is not 1, and sets lockedImage on that
	/// button and every later one. For example, with level2Cleared 1 and level3Cleared 0, buttons 3
	/// to 10 are locked, while 1 and 2 keep the sprite they already have.
	/// </summary>
	void checkForLevelUnlocks()
	{
        // GetInt returns 0 for a missing key, so missing and 0 both lock here, but only a missing
        // key brings up the popup in userPressed.
        if (PlayerPrefs.GetInt("level2Cleared") == 1)
        { }
        else {
            level2Button.sprite = lockedImage; //level 2 locked
            level3Button.sprite = lockedImage; //level 3 locked
            level4Button.sprite = lockedImage; //level 4 locked

            level5Button.sprite = lockedImage; //Level 5 locked
            level6Button.sprite = lockedImage; //level 6 locked
            level7Button.sprite = lockedImage; //level 7 locked
            level8Button.sprite = lockedImage; //level 8 locked
            level9Button.sprite = lockedImage; //level 9 locked
            level10Button.sprite = lockedImage; //level 10 locked
            return;
        }

        if (PlayerPrefs.GetInt("level3Cleared") == 1)
        { }
        else {
			 level3Button.sprite = lockedImage; //level 3 locked
            level4Button.sprite = lockedImage; //level 4 locked

            level5Button.sprite = lockedImage; //Level 5 locked
            level6Button.sprite = lockedImage; //level 6 locked
            level7Button.sprite = lockedImage; //level 7 locked
            level8Button.sprite = lockedImage; //level 8 locked
            level9Button.sprite = lockedImage; //level 9 locked
            level10Button.sprite = lockedImage; //level 10 locked
            return;
        }

        if (PlayerPrefs.GetInt("level4Cleared") == 1)
        { }
        else {
             level4Button.sprite = lockedImage; //level 4 locked

            level5Button.sprite = lockedImage; //Level 5 locked
            level6Button.sprite = lockedImage; //level 6 locked
            level7Button.sprite = lockedImage; //level 7 locked
            level8Button.sprite = lockedImage; //level 8 locked
            level9Button.sprite = lockedImage; //level 9 locked
            level10Button.sprite = lockedImage; //level 10 locked
            return;
        }

        if (PlayerPrefs.GetInt("level5Cleared") == 1)
        { }
        else {
             level5Button.sprite = lockedImage; //Level 5 locked
            level6Button.sprite = lockedImage; //level 6 locked
            level7Button.sprite = lockedImage; //level 7 locked
            level8Button.sprite = lockedImage; //level 8 locked
            level9Button.sprite = lockedImage; //level 9 locked
            level10Button.sprite = lockedImage; //level 10 locked
            return;
        }

        if (PlayerPrefs.GetInt("level6Cleared") == 1)
        { }
        else {
             level6Button.sprite = lockedImage; //level 6 locked
            level7Button.sprite = lockedImage; //level 7 locked
            level8Button.sprite = lockedImage; //level 8 locked
            level9Button.sprite = lockedImage; //level 9 locked
            level10Button.sprite = lockedImage; //level 10 locked
            return;
        }

        if (PlayerPrefs.GetInt("level7Cleared") == 1)
        { }
        else {
             level7Button.sprite = lockedImage; //level 7 locked
            level8Button.sprite = lockedImage; //level 8 locked
            level9Button.sprite = lockedImage; //level 9 locked
            level10Button.sprite = lockedImage; //level 10 locked
            return;
        }

        if (PlayerPrefs.GetInt("level8Cleared") == 1)
        { }
        else {
             level8Button.sprite = lockedImage; //level 8 locked
            level9Button.sprite = lockedImage; //level 9 locked
            level10Button.sprite = lockedImage; //level 10 locked
            return;
        }

        if (PlayerPrefs.GetInt("level9Cleared") == 1)
        { }
        else {
             level9Button.sprite = lockedImage; //level 9 locked
            level10Button.sprite = lockedImage; //level 10 locked
            return;
        }

        if (PlayerPrefs.GetInt("level10Cleared") == 1)
        { }
        else {
             level10Button.sprite = lockedImage; //level 10 locked
            return;
        }
    }
}
