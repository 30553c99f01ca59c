/*
 * Handles the main menu. Escape asks PopupManager for the quit popup, and each button plays the
 * SoundManager's clip before it acts.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public AudioClip clickSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().displayApplicationQuitPopup();
		}
	}
	
	/// <summary>
	/// Hides the cross-promotion icon on leaving; SelectLevel.backClicked shows it again on return
	/// to scene 0.
	/// </summary>
	public void playClicked(){
		GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();	
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().hideCPIcon();
		Application.LoadLevel(1);
	}

	public void moreAppsClicked(){
        GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps();
    }

	public void rateUsClicked(){
        GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showRateUs();

    }

}
