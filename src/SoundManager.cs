using UnityEngine;

/// <summary>
/// Lives across scenes; other scripts find it by the object name "SoundManager" and set its
/// AudioSource clip directly.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioClip clickSound;

    private static SoundManager instance = null;
	
	// Awake is called automatically when the script instance is being loaded
	private void Awake()
	{
		// A later copy destroys itself at once, keeping the first instance and its AudioSource.
		if(instance){
			DestroyImmediate(gameObject);
		}else{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// OnDestroy is called when the MonoBehaviour will be destroyed
	private void OnDestroy()
	{
		if(instance == this) {
			instance = null;
		}
	}
	
	public void playSound(AudioClip clip){
		GetComponent<AudioSource>().clip = clip;
		GetComponent<AudioSource>().Play();
	}
	
}
