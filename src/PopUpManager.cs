/*
 * Shows and hides two popups: the general one, which carries the heading and message texts, and
 * the quit one, whose yes button quits the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour {

	public GameObject popUp;
	public Text popUpHeadingText;
	public Text popUpMessageText;
	public GameObject quitPopUp;

	public void DisplayPopUp(){
		popUp.SetActive(true);
	}

	public void closeClicked(){
		popUp.SetActive(false);
	}

	public void displayApplicationQuitPopup(){
		quitPopUp.SetActive(true);
	}

	public void yesClicked(){
		Application.Quit();
	}

	public void noClicked(){
		quitPopUp.SetActive(false);
	}
}
