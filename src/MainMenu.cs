/*
 * Drives the main menu. Start resets time scale, shows the loading screen, requests an AdMob
 * interstitial and shows the sound-on button. Update shows the interstitial once it has loaded and
 * hides the loading screen after timer seconds. The buttons open car selection, toggle sound and
 * open store pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour {
	public GameObject LoadingScreen;
	public GameObject soundOnButton;
	public GameObject soundOffButton;
	public float timer = 8f;
	InterstitialAd interstitial;
	string adUnitId = "YOUR_ADMOB_INTERSTITIAL_ID";
	public bool adBool = true;
	public bool mute;
	// Use this for initialization
	void Start () {
		
		Time.timeScale = 1;
		LoadingScreen.SetActive (true);
		interstitial = new InterstitialAd (adUnitId);
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
		adBool = true;

		mute = false;
		soundOnButton = GameObject.Find ("SoundOnButton");
		soundOffButton = GameObject.Find ("SoundOffButton");
		soundOnButton.SetActive (true);
		soundOffButton.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if (adBool) {
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
				adBool = false;
			}
		}
		if (timer <= 0f) {
			LoadingScreen.SetActive (false);
		}
	}

	public void Play () {
		Application.LoadLevel ("CarSelection");
	}

	public void Sound () {

		// AudioListener.pause pauses audio globally, and only the button matching the new state
		// stays active; mute starts false on every load.
		mute = !mute;
		if (mute) {
			AudioListener.pause = true;
			soundOnButton.SetActive (false);
			soundOffButton.SetActive (true);				
		}
		if (!mute) {

			AudioListener.pause = false;
			soundOnButton.SetActive (true);
			soundOffButton.SetActive (false);
		}
	}

	public void RateUs () {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.city.jump.race.crazy.apps");
	
	}

	public void MoreGames () {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");

	}
}
