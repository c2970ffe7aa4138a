using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Lives on "ADsinit" in the menu scene and is kept across scene loads; the scenes ask it for ads.
/// </summary>
public class AdsHandler : MonoBehaviour {

	public static AdsHandler Instance;

	void Awake () {
		Instance = this;
		DontDestroyOnLoad (this.gameObject);
	}

	public void ShowUnityAd () {
		Advertisement.Show ("video");
	}

	public void ShowIntestitial () {
		Advertisement.Show ("interstitial");
	}

	public void ShowChartbost () {
		Advertisement.Show ("chartboost");
	}
}
