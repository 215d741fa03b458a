/*
 * Shows a loading screen for five seconds and then opens the level selector. If an ad unit ID is
 * set, it requests an interstitial and shows it in the first frame that reports it loaded.
 */
using System.Collections;
using UnityEngine;
using GoogleMobileAds.Api;

public class Loading : MonoBehaviour {
	
	public string adUnitID;
	private bool adLoaded;
	private InterstitialAd interstitial;

	void Start () {
		StartCoroutine (StartLevel ());

		if (adUnitID != string.Empty) {
			interstitial = new InterstitialAd(adUnitID);
			AdRequest request = new AdRequest.Builder().Build();
			interstitial.LoadAd(request);
		}else{ 
			// Marks the ad as handled, so Update never calls into the null interstitial.
			adLoaded = true;	
		} 
	}

	void Update(){
		if (!adLoaded && interstitial.IsLoaded()) {
			interstitial.Show();
			adLoaded = true;
		}
	}

	IEnumerator StartLevel(){
		yield return new WaitForSeconds (5);
		if (interstitial != null) { interstitial.Destroy(); }
		Application.LoadLevel ("LevelSelector");
	}
}
