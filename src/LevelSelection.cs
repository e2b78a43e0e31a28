/*
 * Drives a level-select screen from completion flags in PlayerPrefs. Start hides every level
 * button image and requests an AdMob interstitial. Each frame, Update shows the ad once it has
 * loaded and hides the loading screen after timer seconds. It then rereads the flags, enabling a
 * button and removing its lock once the level before it is done. The LevelNN methods load scenes
 * by name, and Back loads the previous scene in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class LevelSelection : MonoBehaviour {
	/// <summary>
	/// Per-frame copies of the PlayerPrefs flags; level11_L is read, but no button depends on it.
	/// </summary>
	public int level01_L;
	public int level02_L;
	public int level03_L;
	public int level04_L;
	public int level05_L;
	public int level06_L;
	public int level07_L;
	public int level08_L;
	public int level09_L;
	public int level10_L;
	public int level11_L;
	/// <summary>
	/// Ln are level buttons whose Image appears once the previous level is done; LLn are lock
	/// overlays that are deactivated at the same moment.
	/// </summary>
	public GameObject L2;
	public GameObject L3;
	public GameObject L4;
	public GameObject L5;
	public GameObject L6;
	public GameObject L7;
	public GameObject L8;
	public GameObject L9;
	public GameObject L10;
	public GameObject L11;
	public GameObject LL2;
	public GameObject LL3;
	public GameObject LL4;
	public GameObject LL5;
	public GameObject LL6;
	public GameObject LL7;
	public GameObject LL8;
	public GameObject LL9;
	public GameObject LL10;
	public GameObject LL11;

	public GameObject LoadingScreen;
	public float timer = 8f;
	public bool adBool = true;
	string adUnitId = "YOUR_ADMOB_AD_UNIT_ID";
	InterstitialAd interstitial;
	// Use this for initialization
	void Start () {
		
		// Every button image starts hidden, and the first Update enables the ones that saved
		// progress allows.
		L2.GetComponent <Image> ().enabled = false;
		L3.GetComponent <Image> ().enabled = false;
		L4.GetComponent <Image> ().enabled = false;
		L5.GetComponent <Image> ().enabled = false;
		L6.GetComponent <Image> ().enabled = false;
		L7.GetComponent <Image> ().enabled = false;
		L8.GetComponent <Image> ().enabled = false;
		L9.GetComponent <Image> ().enabled = false;
		L10.GetComponent <Image> ().enabled = false;
		L11.GetComponent <Image> ().enabled = false;

		// The ad is requested only once; Ads then polls it each frame.
		interstitial = new InterstitialAd (adUnitId);
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
		adBool = true;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		Ads ();
		if (timer <= 0f) {
			LoadingScreen.SetActive (false);
		}
		level01_L = PlayerPrefs.GetInt ("Level01");
		level02_L = PlayerPrefs.GetInt ("Level02");
		level03_L = PlayerPrefs.GetInt ("Level03");
		level04_L = PlayerPrefs.GetInt ("Level04");
		level05_L = PlayerPrefs.GetInt ("Level05");
		level06_L = PlayerPrefs.GetInt ("Level06");
		level07_L = PlayerPrefs.GetInt ("Level07");
		level08_L = PlayerPrefs.GetInt ("Level08");
		level09_L = PlayerPrefs.GetInt ("Level09");
		level10_L = PlayerPrefs.GetInt ("Level10");
		level11_L = PlayerPrefs.GetInt ("Level11");

		// Flag 1 shows the button and deactivates the lock. Flag 0 hides the button and enables
		// the lock's Image, but a lock deactivated earlier stays inactive. Any other value leaves
		// both untouched.
		if (level01_L == 1) {
			L2.GetComponent <Image>().enabled = true;
			LL2.SetActive (false);
		} else if (level01_L == 0){
			L2.GetComponent <Image>().enabled = false;
			LL2.GetComponent <Image>().enabled = true;
		}
		if (level02_L == 1) {
			L3.GetComponent <Image>().enabled = true;
			LL3.SetActive (false);
		} else if (level02_L == 0){
			L3.GetComponent <Image> ().enabled = false;
			LL3.GetComponent <Image> ().enabled = true;
		}
		if (level03_L == 1) {
			L4.GetComponent <Image>().enabled = true;
			LL4.SetActive (false);
		} else if (level03_L == 0){
			L4.GetComponent <Image> ().enabled = false;
			LL4.GetComponent <Image> ().enabled = true;
		} 
		if (level04_L == 1) {
			L5.GetComponent <Image>().enabled = true;
			LL5.SetActive (false);
		} else if (level04_L == 0){
			L5.GetComponent <Image> ().enabled = false;
			LL5.GetComponent <Image> ().enabled = true;
		}
		if (level05_L == 1) {
			L6.GetComponent <Image>().enabled = true;
			LL6.SetActive (false);
		} else if (level05_L == 0){
			L6.GetComponent <Image> ().enabled = false;
			LL6.GetComponent <Image> ().enabled = true;
		}
		if (level06_L == 1) {
			L7.GetComponent <Image>().enabled = true;
			LL7.SetActive (false);
		} else if (level06_L == 0){
			L7.GetComponent <Image> ().enabled = false;
			LL7.GetComponent <Image> ().enabled = true;
		}
		if (level07_L == 1) {
			L8.GetComponent <Image>().enabled = true;
			LL8.SetActive (false);
		} else if (level07_L == 0){
			L8.GetComponent <Image> ().enabled = false;
			LL8.GetComponent <Image> ().enabled = true;
		}
		if (level08_L == 1) {
			L9.GetComponent <Image>().enabled = true;
			LL9.SetActive (false);
		} else if (level08_L == 0){
			L9.GetComponent <Image> ().enabled = false;
			LL9.GetComponent <Image> ().enabled = true;
		}
		if (level09_L == 1) {
			L10.GetComponent <Image>().enabled = true;
			LL10.SetActive (false);
		} else if (level09_L == 0){
			L10.GetComponent <Image> ().enabled = false;
			LL10.GetComponent <Image> ().enabled = true;
		}
		if (level10_L == 1) {
			L11.GetComponent <Image>().enabled = true;
			LL11.SetActive (false);
		} else if (level10_L == 0){
			L11.GetComponent <Image> ().enabled = false;
			LL11.GetComponent <Image> ().enabled = true;
		}
	}

	public void Level01 () {
		Application.LoadLevel ("Level01");
	}

	public void Level02 () {
		Application.LoadLevel ("Level02");
	}

	public void Level03 () {
		Application.LoadLevel ("Level03");
	}

	public void Level04 () {
		Application.LoadLevel ("Level04");
	}

	public void Level05 () {
		Application.LoadLevel ("Level05");
	}

	public void Level06 () {
		Application.LoadLevel ("Level06");
	}

	public void Level07 () {
		Application.LoadLevel ("Level07");
	}

	/// <summary>
	/// Buttons 8 to 11 open the reversed scenes, "Level04Rev" to "Level07Rev"; LevelStatusColliders
	/// records these under the keys "Level08" to "Level11".
	/// </summary>
	public void Level08 () {
		Application.LoadLevel ("Level04Rev");
	}

	public void Level09 () {
		Application.LoadLevel ("Level05Rev");
	}

	public void Level10 () {
		Application.LoadLevel ("Level06Rev");
	}

	public void Level11 () {
		Application.LoadLevel ("Level07Rev");
	}

	public void Back () {
		// Loads the scene one build index below the current one.
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	/// <summary>
	/// Shows the interstitial at most once. adBool stays true while the ad is still loading, so the
	/// check repeats every frame until IsLoaded returns true.
	/// </summary>
	public void Ads () {
		if (adBool) {
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
				adBool = false;
			}
		}
	}
}
