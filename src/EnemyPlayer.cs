using UnityEngine;

/// <summary>
/// One enemy, cloned from the prefab by MainGame.createEnemy. Hit_Head takes its health down; one
/// spawned on a back lane has shouldPlayerMove set and walks.
/// </summary>
public class EnemyPlayer : MonoBehaviour {

	public float health;
	public float healthLoss; //lost on each body shot
	public bool shouldPlayerMove;
	public float speed;

	// Update is called once per frame
	void Update () {
		if(shouldPlayerMove){
			transform.Translate(0, 0, speed * Time.deltaTime);
		}
	}
}
