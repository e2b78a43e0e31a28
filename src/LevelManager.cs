/*
 * Controls the in-level UI. Start sets up the ad SDKs, resets time, and hides the pause, complete,
 * game over and exit panels. Button handlers switch panels and scenes and set Time.timeScale.
 * adBool allows at most one interstitial per pause cycle: it clears after an ad, and Resume or No
 * sets it again. Each frame the manager also applies the car texture chosen by the saved
 * TextureID.
 */
using StartApp;
using UnityEngine;
using UnityEngine.Advertisements;

public class LevelManager : MonoBehaviour
{
	public GameObject LevelPausedPanel;

	public GameObject LevelCompletePanel;

	public GameObject LevelOverPanel;

	public GameObject exitConformation;

	public GameObject playerCar;

	public Texture[] carTextures;

	public int txIndex;

	public bool adBool = true;

	public float timer = 8f;

	private void Start()
	{
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.CacheAds();
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZInterstitialAd.Fetch();
		StartAppWrapper.init();
		StartAppWrapper.loadAd();
		this.adBool = true;
		Time.timeScale = 1f;
		// Panels are found by name before being hidden, because Find skips inactive objects.
		this.LevelPausedPanel = GameObject.Find("LevelPausedPanel");
		this.LevelCompletePanel = GameObject.Find("LevelCompletePanel");
		this.LevelOverPanel = GameObject.Find("LevelOverPanel");
		this.exitConformation = GameObject.Find("Exit");
		this.LevelPausedPanel.SetActive(false);
		this.LevelCompletePanel.SetActive(false);
		this.LevelOverPanel.SetActive(false);
		this.exitConformation.SetActive(false);
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape opens the exit prompt and stops time whether or not an ad is ready.
			if (this.adBool && AdBuddizBinding.IsReadyToShowAd())
			{
				AdBuddizBinding.ShowAd();
				this.adBool = false;
			}
			this.exitConformation.SetActive(true);
			Time.timeScale = 0f;
		}
		// TextureID must be a valid index into carTextures. The texture is reapplied every frame,
		// so a saved change shows at once.
		this.txIndex = PlayerPrefs.GetInt("TextureID");
		this.playerCar.GetComponent<Renderer>().material.mainTexture = this.carTextures[this.txIndex];
	}

	public void Pause()
	{
		this.LevelPausedPanel.SetActive(true);
		if (this.adBool)
		{
			Heyzap.HZInterstitialAd.Fetch();
			if (Heyzap.HZInterstitialAd.IsAvailable())
			{
				Heyzap.HZInterstitialAd.Show();
				this.adBool = false;
			}
		}
		Time.timeScale = 0f;
	}

	public void Resume()
	{
		Time.timeScale = 1f;
		this.LevelPausedPanel.SetActive(false);
		this.adBool = true;
	}

	public void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	public void NextLevel()
	{
		Application.LoadLevel("CarSelection");
	}

	public void MainMenu()
	{
		Application.LoadLevel("MainMenu");
	}

	public void LevelComplete()
	{
		this.LevelCompletePanel.SetActive(true);
		if (this.adBool)
		{
			Heyzap.HZInterstitialAd.Fetch();
			if (Heyzap.HZInterstitialAd.IsAvailable())
			{
				Heyzap.HZInterstitialAd.Show();
				this.adBool = false;
			}
		}
		Time.timeScale = 0f;
	}

	public void GameOver()
	{
		this.LevelOverPanel.SetActive(true);
		// Game over tries one ad network and falls back to another when the first is not ready,
		// clearing adBool in both cases.
		if (this.adBool)
		{
			if (Advertisement.IsReady())
			{
				Advertisement.Show();
				this.adBool = false;
			}
			else
			{
				this.adBool = false;
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
			}
		}
		Time.timeScale = 0f;
	}

	public void Back()
	{
		// Loads the scene whose build index is one lower than the current scene.
		Application.LoadLevel(Application.loadedLevel - 1);
	}

	public void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void Ads()
	{
		if (this.adBool)
		{
			Heyzap.HZInterstitialAd.Fetch();
			if (Heyzap.HZInterstitialAd.IsAvailable())
			{
				Heyzap.HZInterstitialAd.Show();
				this.adBool = false;
			}
		}
	}

	public void Yes()
	{
		Application.Quit();
	}

	public void No()
	{
		this.exitConformation.SetActive(false);
		Time.timeScale = 1f;
		// Unpauses audio and restores time so play continues after the player declines to quit.
		AudioListener.pause = false;
		this.adBool = true;
	}
}
