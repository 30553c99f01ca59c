using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lives across scenes: Menu hides the icon before leaving, SelectLevel and UIManager show it
/// again before going back to the menu.
/// </summary>
public class CrossPromotion : MonoBehaviour {

	public Image icon;

	private static CrossPromotion instance = null;

	// A second copy, from the menu scene loading again, destroys itself so only one icon exists.
	private void Awake()
	{
		if(instance){
			DestroyImmediate(gameObject);
		}else{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}

	private void OnDestroy()
	{
		if(instance == this) {
			instance = null;
		}
	}

	public void showCPIcon(){
		icon.enabled = true;
	}

	public void hideCPIcon(){
		icon.enabled = false;
	}
}
