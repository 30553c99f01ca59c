/*
 * Resolves bullet hits on an enemy. A capsule-collider hit is a head shot that zeroes health, and
 * a box-collider hit subtracts healthLoss. Reaching zero starts destroyObject, which updates the
 * Player's MainGame kill counters and text. It then either destroys the enemy and asks for a
 * replacement or, on the final kill, runs gameCompleted to unlock the next level.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(CapsuleCollider))]
public class Hit_Head : AS_BulletHiter {
	public int Suffix=2;
	public float DamageMult = 3.0f;

	// Use this for initialization
	void Start () {
		
	}
	
	public override void OnHit(RaycastHit hit,AS_Bullet bullet)
	{
		AddAudio(hit.point);
		// Capsule hits count as head shots and kill outright; box hits only subtract healthLoss.
		// An enemy already at 0 or less is dying and counts no more kills.
		if(hit.collider.GetType()==typeof(CapsuleCollider) && gameObject.GetComponent<EnemyPlayer>().health>0){
			GameObject.Find("SoundManager").GetComponent<AudioSource>().clip = GameObject.Find("Player").GetComponent<MainGame>().headShotSound;
			GameObject.Find("SoundManager").GetComponent<AudioSource>().Stop();
			GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
			GameObject player =  GameObject.Find("Player");
			player.GetComponent<MainGame>().headShot();

			// Zeroed health fails the health>0 guards on later hits, so this enemy is counted
			// once.
			gameObject.GetComponent<EnemyPlayer>().health = 0;
			StartCoroutine(destroyObject());
		}else if(hit.collider.GetType()==typeof(BoxCollider) && gameObject.GetComponent<EnemyPlayer>().health>0){

			// With health 100 and healthLoss 40, box hits leave 60, 20, then -20, so only the
			// third hit starts destroyObject.
			gameObject.GetComponent<EnemyPlayer>().health -= gameObject.GetComponent<EnemyPlayer>().healthLoss;

			if(gameObject.GetComponent<EnemyPlayer>().health<=0){
				StartCoroutine(destroyObject());
			}	
		}
		
		base.OnHit(hit,bullet);
	}

	IEnumerator destroyObject(){
		GameObject player =  GameObject.Find("Player");
		player.GetComponent<MainGame>().currentEnemiesOnScene--;
		player.GetComponent<MainGame>().enemiesKilled++;
		int totalEnemiesToKill =  player.GetComponent<MainGame>().totalEnemiesToKill;
		player.GetComponent<MainGame>().enemiesRemainingText.text =""+player.GetComponent<MainGame>().enemiesKilled+"/"+totalEnemiesToKill+" ENEMIES";
		
		// The last kill is found by exact equality with totalEnemiesToKill.
		if(player.GetComponent<MainGame>().enemiesKilled==totalEnemiesToKill){
			gameObject.GetComponent<Animation>().Stop();
			// The last enemy is moved rather than destroyed, because gameCompleted runs as a
			// coroutine on this component and would end with it.
			transform.position = new Vector3(909f,0f,225f);
			StartCoroutine(gameCompleted());
		}else{
			// Counters update at once, but destruction and the replacement spawn wait 0.03
			// seconds.
			yield return new WaitForSeconds(0.03f);
			Destroy(gameObject);
			GameObject.Find("Player").GetComponent<MainGame>().createEnemy();
		}
	}
	IEnumerator gameCompleted(){
		GameObject.Find("SoundManager").GetComponent<AudioSource>().clip = GameObject.Find("Player").GetComponent<MainGame>().targetDoneClip;
		GameObject.Find("SoundManager").GetComponent<AudioSource>().Stop();
		GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
		
		GameObject.Find("Player").GetComponent<MainGame>().isGameStarted = false;
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().enabled = true;
		// Winning this level opens the next one in the level select.
		PlayerPrefs.SetInt("level" + (PlayerPrefs.GetInt("currentLevel") + 1) + "Cleared", 1);
		// Save writes the unlock before the scene changes.
		PlayerPrefs.Save();
		Application.LoadLevel(4);
	}
}
