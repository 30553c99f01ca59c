/*
 * Drives the mission scene's menus. The Continue button starts play, Escape or the pause button
 * freezes time and shows ads, and resume, replay and home undo the freeze. The player's control
 * components are switched off and on together with the pause canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

	//tis manager manages all the UI related tasks
	public GameObject player;

	public Canvas missionCanvas;
	public Canvas headshotCanvas;
	public GameObject pauseCanvas;
	public Image bloodFlashCanvas;
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// restartGame runs before isGameStarted is set, so enemies spawn before MainGame's damage loop
	/// starts.
	/// </summary>
	public void missionContinueClicked(){
		missionCanvas.enabled = false;
		player.GetComponent<FPSInputController>().enabled = true;
		player.GetComponent<GunHanddle>().enabled = true;
		player.GetComponent<FPSController>().enabled = true;
		player.GetComponent<MainGame>().restartGame();
		player.GetComponent<MainGame>().isGameStarted = true;
		headshotCanvas.enabled = true;
		bloodFlashCanvas.GetComponent<Image>().enabled = true;
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            pauseClicked();
        }

    }
	
	public void pauseClicked(){
        // Before the mission starts, Escape and the pause button do nothing.
        if (player.GetComponent<MainGame>().isGameStarted == false)
        {
            return;
        }
        else {

            GameObject.Find("SoundManager").GetComponent<AudioSource>().clip = GameObject.Find("SoundManager").GetComponent<SoundManager>().clickSound;
            GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
            pauseCanvas.SetActive(true);
            // Time scale 0 also halts MainGame's scaled-time flash timers until resume restores 1.
            Time.timeScale = 0;
            player.GetComponent<FPSInputController>().enabled = false;
            player.GetComponent<GunHanddle>().enabled = false;
            player.GetComponent<FPSController>().enabled = false;
            GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
            GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();
        }
	}
	
	public void resumeClicked(){
		GameObject.Find("SoundManager").GetComponent<AudioSource>().clip = GameObject.Find("SoundManager").GetComponent<SoundManager>().clickSound;
		GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
		pauseCanvas.SetActive(false);
		Time.timeScale = 1;
		player.GetComponent<FPSInputController>().enabled = true;
		player.GetComponent<GunHanddle>().enabled = true;
		player.GetComponent<FPSController>().enabled = true;
	}
	
	public void replayClicked(){
		GameObject.Find("SoundManager").GetComponent<AudioSource>().clip = GameObject.Find("SoundManager").GetComponent<SoundManager>().clickSound;
		GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
		pauseCanvas.SetActive(false);
		// Time scale is global and stays set across scene loads, so it is reset before reloading.
		Time.timeScale = 1;
		Application.LoadLevel(2);
	}
	
	public void homeClicked(){
		GameObject.Find("SoundManager").GetComponent<AudioSource>().clip = GameObject.Find("SoundManager").GetComponent<SoundManager>().clickSound;
		GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
		// Turns the music back on, because MainGame.Start turned it off.
		GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().enabled = true;
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}
	
}
