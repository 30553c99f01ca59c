using UnityEngine;

public class MusicManager : MonoBehaviour {

	public AudioClip[] songs;
	private int currentSong;

	private static MusicManager instance = null;
	
	// Awake is called automatically when the script instance is being loaded
	private void Awake()
	{
		// A second copy, for example from reloading the menu scene, destroys itself so only one
		// player of the music exists.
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
		if(GetComponent<AudioSource>().isPlaying == false){
			// The modulo wraps back to the first song after the last; songs must not be empty,
			// since % 0 throws.
			currentSong = currentSong % songs.Length;
			GetComponent<AudioSource>().clip = songs[currentSong];
			GetComponent<AudioSource>().Play();
			currentSong += 1;
		}
	}
	
	// OnDestroy is called when the MonoBehaviour will be destroyed
	private void OnDestroy()
	{
		if(instance == this) {
			instance = null;
		}
	}

	public void stopMusic(){
		GetComponent<AudioSource>().Stop();
	}
}
