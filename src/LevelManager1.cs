/*
 * Runs an environment and level-select menu. Start shows a loading screen and hides both level
 * grids. Update hides that screen once the timer runs out and shows one StartApp ad on the first
 * frame. Every frame it also shows or hides lock overlays from completion flags kept in
 * PlayerPrefs. The environment methods switch between the selection panel and the two grids, and
 * the LevelNN methods load scenes by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using StartApp;


public class LevelManager1 : MonoBehaviour {
	public GameObject EnvirnomentSelection;
	public GameObject e1Levels;
	public GameObject e2Levels;
	public GameObject LoadingScreen;
	/// <summary>
	/// Each LLn is a lock overlay, hidden once the PlayerPrefs key of the level before it reads 1;
	/// for example "Level01" set to 1 hides LL2. There is no LL11.
	/// </summary>
	public GameObject LL2;
	public GameObject LL3;
	public GameObject LL4;
	public GameObject LL5;
	public GameObject LL6;
	public GameObject LL7;
	public GameObject LL8;
	public GameObject LL9;
	public GameObject LL10;
	public GameObject LL12;
	public GameObject LL13;
	public GameObject LL14;
	public GameObject LL15;
	public GameObject LL16;
	public GameObject LL17;
	public GameObject LL18;
	public GameObject LL19;
	public GameObject LL20;
	public GameObject LL21;
	public GameObject LL22;
	/// <summary>
	/// Hidden when either "Level08" or "Level10" reads 1; nothing in this class activates it again.
	/// </summary>
	public GameObject E2L;

	/// <summary>
	/// Seconds the loading screen stays up, counted down in Update; with the default 8 it hides on
	/// the first frame after 8 seconds have passed.
	/// </summary>
	public float timer = 8f;
	/// <summary>
	/// Latch so the ad is shown once per scene load: Start sets it and the first Update clears it.
	/// </summary>
	public bool adBool = true;
	void Start () {

        // Initialises the SDK and requests an ad before Update first tries to show one.
        StartAppWrapper.init();
        StartAppWrapper.loadAd();

		// With timeScale at 0, Time.deltaTime would be 0 and the loading timer would never expire,
		// so it is reset to 1 here.
		Time.timeScale = 1;
		LoadingScreen.SetActive (true);
		e1Levels.SetActive (false);
		e2Levels.SetActive (false);
		adBool = true;

	}

	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if (adBool) {
			adBool = false;
            StartAppWrapper.showAd();
            StartAppWrapper.loadAd();
        }
		if (timer <= 0f) {
			LoadingScreen.SetActive (false);
		}
		// GetInt returns 0 for a missing key, so a fresh install keeps every overlay active.
		// Because this pass runs every frame, a flag written elsewhere takes effect on the next
		// frame.
		if (PlayerPrefs.GetInt ("Level01") == 1) {
			LL2.SetActive (false);
		} else {
			LL2.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level02") == 1) {
			LL3.SetActive (false);
		} else {
			LL3.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level03") == 1) {
			LL4.SetActive (false);
		} else {
			LL4.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level04") == 1) {
			LL5.SetActive (false);
		} else {
			LL5.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level05") == 1) {
			LL6.SetActive (false);
		} else {
			LL6.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level06") == 1) {
			LL7.SetActive (false);
		} else {
			LL7.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level07") == 1) {
			LL8.SetActive (false);
		} else {
			LL8.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level08") == 1) {
			LL9.SetActive (false);
			E2L.SetActive (false);
		} else {
			LL9.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level09") == 1) {
			LL10.SetActive (false);
		} else {
			LL10.SetActive (true);
		}

		// Only hides E2L; any other value leaves it as it is.
		if (PlayerPrefs.GetInt ("Level10") == 1) {
			E2L.SetActive (false);
		} else {

		}
		if (PlayerPrefs.GetInt ("Level11") == 1) {
			LL12.SetActive (false);
		} else {
			LL12.SetActive (true);
		}
		// Reversed levels have their own keys: "Level11Rev" unlocks LL13, which sits between
		// "Level11" for LL12 and "Level12" for LL14.
		if (PlayerPrefs.GetInt ("Level11Rev") == 1) {
			LL13.SetActive (false);
		} else {
			LL13.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level12") == 1) {
			LL14.SetActive (false);
		} else {
			LL14.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level12Rev") == 1) {
			LL15.SetActive (false);
		} else {
			LL15.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level13") == 1) {
			LL16.SetActive (false);
		} else {
			LL16.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level13Rev") == 1) {
			LL17.SetActive (false);
		} else {
			LL17.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level14") == 1) {
			LL18.SetActive (false);
		} else {
			LL18.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level15") == 1) {
			LL19.SetActive (false);
		} else {
			LL19.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level16") == 1) {
			LL20.SetActive (false);
		} else {
			LL20.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level17") == 1) {
			LL21.SetActive (false);
		} else {
			LL21.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Level18") == 1) {
			LL22.SetActive (false);
		} else {
			LL22.SetActive (true);
		}
	}

	/// <summary>
	/// Each handler leaves exactly one of the selection panel and the two grids active; Back
	/// returns to the panel.
	/// </summary>
	public void Envirnomet01 () {
		EnvirnomentSelection.SetActive (false);
		e2Levels.SetActive (false);
		e1Levels.SetActive (true);
	}

	public void Envirnomet02 () {
		EnvirnomentSelection.SetActive (false);
		e1Levels.SetActive (false);
		e2Levels.SetActive (true);
	}

	public void Back () {
		EnvirnomentSelection.SetActive (true);
		e1Levels.SetActive (false);
		e2Levels.SetActive (false);
	}

	/// <summary>
	/// From Level12 on, the method number and the scene name differ: Level12 loads "Level11Rev" and
	/// Level22 loads "Level19".
	/// </summary>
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

	public void Level08 () {
		Application.LoadLevel ("Level08");
	}

	public void Level09 () {
		Application.LoadLevel ("Level09");
	}

	public void Level10 () {
		Application.LoadLevel ("Level10");
	}

	public void Level11 () {
		Application.LoadLevel ("Level11");
	}

	public void Level12 () {
		Application.LoadLevel ("Level11Rev");
	}

	public void Level13 () {
		Application.LoadLevel ("Level12");
	}

	public void Level14 () {
		Application.LoadLevel ("Level12Rev");
	}

	public void Level15 () {
		Application.LoadLevel ("Level13");
	}

	public void Level16 () {
		Application.LoadLevel ("Level13Rev");
	}

	public void Level17 () {
		Application.LoadLevel ("Level14");
	}

	public void Level18 () {
		Application.LoadLevel ("Level15");
	}

	public void Level19 () {
		Application.LoadLevel ("Level16");
	}

	public void Level20 () {
		Application.LoadLevel ("Level17");
	}

	public void Level21 () {
		Application.LoadLevel ("Level18");
	}

	public void Level22 () {
		Application.LoadLevel ("Level19");
	}
}
