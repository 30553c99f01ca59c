using UnityEngine;

/// <summary>
/// Lives across scenes; asks the ad network for ads and opens the more-apps and store pages.
/// </summary>
public class AdsInappManager : MonoBehaviour {

	public string moreAppsUrl;
	public string rateUsUrl;

	private static AdsInappManager instance = null;

	// A second copy, from the menu scene loading again, destroys itself so only one exists.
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

	public void showInterstitialAd(){
		AdNetwork.Show("interstitial");
	}

	public void showVideoAd(){
		AdNetwork.Show("video");
	}

	public void showMoreApps(){
		Application.OpenURL(moreAppsUrl);
	}

	public void showRateUs(){
		Application.OpenURL(rateUsUrl);
	}
}
