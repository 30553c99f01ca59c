/*
 * Runs one mission. Start reads the time limit and kill target that SelectLevel saved to
 * PlayerPrefs, mutes the background music and hides the headshot and flash overlays. UIManager
 * then calls restartGame to spawn two enemies and sets isGameStarted, which turns on Update's
 * damage loop. While any enemy is counted, a frame may flash the screen and take health, and the
 * removeFlash and allowFlash coroutines space out those hits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainGame : MonoBehaviour {
	
	public GameObject mainPlayer,headshotImage;
	/// <summary>
	/// Raised by one in createEnemy; Update deals damage only while this is above zero.
	/// </summary>
	public int currentEnemiesOnScene; //currently on the scene
	public int totalEnemiesToKill; //the total enemies to win
	public int enemiesKilled; //the number of enemies killed
	public float ourHealth;

	public Image flash;
	public Scrollbar healthBar;
	public Text missionText;
	public Text enemiesRemainingText;

	//timer count
	private float timeToCompleteMission;
	/// <summary>
	/// Stays true from a hit until allowFlash clears it, about 2 s of scaled time later.
	/// </summary>
	private bool isFlashEnabled;
	public bool isGameStarted;

	//#################  Left lane start  ####################################//
	public Vector3 L_randPos1;
	public Vector3 L_randPos2;
	public Vector3 L_randPos3;
	public Vector3 L_randPos4;
	public Vector3 L_randPos5;
	//#################  Left lane end  ####################################//

	
	//#################  Right lane start  ####################################//
	public Vector3 R_randPos1;
	public Vector3 R_randPos2;
	public Vector3 R_randPos3;
	public Vector3 R_randPos4;
	public Vector3 R_randPos5;
	//#################  Right lane end  ####################################//


	//#################  Other positions start  ####################################//
	public Vector3 L_bunglow;
	public Vector3 R_bunglow;


	public Vector3 L_backLane;
	public Vector3 R_bacLane;



	public Vector3 otherRandomPosition1;
	public Vector3 otherRandomPosition2;
	public Vector3 otherRandomPosition3;
	public Vector3 otherRandomPosition4;

	//#################  Other positions end  ####################################//

	public AudioClip headShotSound;
	public AudioClip targetDoneClip;
	public AudioClip radioClip;

	/// <summary>
	/// A zero-duration CrossFadeAlpha hides both overlays at once. The keys read here come from
	/// SelectLevel.levelClicked; for example, level 3 shows "KILL 5 ENEMIES IN 60 SECONDS".
	/// </summary>
	void Start(){
        GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().enabled = false;
		enemiesKilled = 0;
		isGameStarted = false;
		headshotImage.GetComponent<RawImage>().CrossFadeAlpha(0,0,true);
		flash.GetComponent<Image>().CrossFadeAlpha(0, 0, true);

		timeToCompleteMission = PlayerPrefs.GetFloat("timeToComplete");
		totalEnemiesToKill = PlayerPrefs.GetInt("enemiesToKill");
		missionText.GetComponent<Text>().text = "KILL " + totalEnemiesToKill + " ENEMIES IN "+ timeToCompleteMission + " SECONDS";

		ourHealth = 100;
		isFlashEnabled = false;
		
	    enemiesRemainingText.text = "0/" + totalEnemiesToKill + " ENEMIES";

	}

	/// <summary>
	/// UIManager.missionContinueClicked calls this before setting isGameStarted, so the two enemies
	/// already exist when damage starts.
	/// </summary>
	public void restartGame(){
		GameObject.Find("SoundManager").GetComponent<AudioSource>().clip = radioClip;
		GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
		createEnemy();
		createEnemy();
		
	}

	void Update(){

		if(!isGameStarted){
			return;
		}
		// The int overload of Random.Range returns 0 to 29, and 16 to 29 passes: a 14 in 30 chance
		// on each frame when no flash is running.
		if(currentEnemiesOnScene > 0 && Random.Range(0,30) > 15 && !isFlashEnabled){
			//flash screen
			isFlashEnabled = true;
			flash.GetComponent<Image>().CrossFadeAlpha(1, 0.5f, true);
			StartCoroutine(removeFlash());
			ourHealth = ourHealth - 4.5f;
			healthBar.size = ourHealth/100;

			// From 100, 22 hits leave 1 and the 23rd gives -3.5, which loads scene 5 with the
			// background music turned back on.
			if(ourHealth <= 0){
                GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().enabled = true;
                Application.LoadLevel(5);
			}

		}


	}
	
	public void createEnemy(){
		currentEnemiesOnScene = currentEnemiesOnScene + 1;
		
		// The int overload yields 0 to 18, and 18 falls to the final else, so L_randPos1 comes up
		// twice as often as any other point.
		float number = Random.Range(0, 19);
		Vector3 tempPosition;
		
		if(number == 0){
			tempPosition = L_randPos1;
		}else if(number == 1){
			tempPosition = L_randPos2;
		}else if(number == 2){
			tempPosition = L_randPos3;
		}else if(number == 3){
			tempPosition = L_randPos4;
		}else if(number == 4){
			tempPosition = L_randPos5;
		}else if(number == 5){
			tempPosition = R_randPos1;
		}else if(number == 6){
			tempPosition = R_randPos2;
		}else if(number == 7){
			tempPosition = R_randPos3;
		}else if(number == 8){
			tempPosition = R_randPos4;
		}else if(number == 9){
			tempPosition = R_randPos5;
		}else if(number == 10){
			tempPosition = L_bunglow;
		}else if(number == 11){
			tempPosition = R_bunglow;
		}else if(number == 12){
			// The flag is set on the template just before cloning so the clone starts with it
			// true; the reset after Instantiate puts the template back.
			mainPlayer.GetComponent<EnemyPlayer>().shouldPlayerMove = true;
			tempPosition = R_bacLane;
		}else if(number == 13){
			mainPlayer.GetComponent<EnemyPlayer>().shouldPlayerMove = true;
			tempPosition = L_backLane;
		}else if(number == 14){
			tempPosition = otherRandomPosition1;
		}else if(number == 15){
			tempPosition = otherRandomPosition2;
		}else if(number == 16){
			tempPosition = otherRandomPosition3;
		}else if(number == 17){
			tempPosition = otherRandomPosition4;
		}else{
			tempPosition = L_randPos1;
		}
		
		Instantiate(mainPlayer, tempPosition , Quaternion.identity);
		mainPlayer.GetComponent<EnemyPlayer>().shouldPlayerMove = false;
	}
	
	/// <summary>
	/// Waits 1 s of scaled time, so a pause at time scale 0 holds the flash. It then fades out over
	/// 0.5 s and starts the cooldown.
	/// </summary>
	IEnumerator removeFlash(){
		yield return new WaitForSeconds(1);
		flash.GetComponent<Image>().CrossFadeAlpha(0, 0.5f, true);
		StartCoroutine(allowFlash());
	}
	
	IEnumerator allowFlash(){
		yield return new WaitForSeconds(1);
		isFlashEnabled = false;
	}

	public void headShot(){
		fadeinHeadshot();
	}

	void fadeinHeadshot(){
		headshotImage.GetComponent<RawImage>().CrossFadeAlpha(1,0.65f,true);
		// Invoke finds fadeoutHeadshot by name, so renaming that method stops the fade-out.
		Invoke("fadeoutHeadshot",1);
	}

	void fadeoutHeadshot(){
		headshotImage.GetComponent<RawImage>().CrossFadeAlpha(0,0.65f,true);
	}
}
