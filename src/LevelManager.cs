using StartApp;
using UnityEngine;
using UnityEngine.Advertisements;

// Token: 0x0200000B RID: 11
public class LevelManager : MonoBehaviour
{
	// Token: 0x04000032 RID: 50
	public GameObject LevelPausedPanel;

	// Token: 0x04000033 RID: 51
	public GameObject LevelCompletePanel;

	// Token: 0x04000034 RID: 52
	public GameObject LevelOverPanel;

	// Token: 0x04000035 RID: 53
	public GameObject exitConformation;

	// Token: 0x04000036 RID: 54
	public GameObject playerCar;

	// Token: 0x04000037 RID: 55
	public Texture[] carTextures;

	// Token: 0x04000038 RID: 56
	public int txIndex;

	// Token: 0x04000039 RID: 57
	public bool adBool = true;

	// Token: 0x0400003A RID: 58
	public float timer = 8f;

	// Token: 0x06000033 RID: 51
	private void Start()
	{
		// The ad providers are initialised again each time a level scene starts.
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.CacheAds();
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZInterstitialAd.Fetch();
		StartAppWrapper.init();
		StartAppWrapper.loadAd();
		// Each scene starts unpaused and allows one interstitial.
		this.adBool = true;
		Time.timeScale = 1f;
		this.LevelPausedPanel = GameObject.Find("LevelPausedPanel");
		this.LevelCompletePanel = GameObject.Find("LevelCompletePanel");
		this.LevelOverPanel = GameObject.Find("LevelOverPanel");
		this.exitConformation = GameObject.Find("Exit");
		this.LevelPausedPanel.SetActive(false);
		this.LevelCompletePanel.SetActive(false);
		this.LevelOverPanel.SetActive(false);
		this.exitConformation.SetActive(false);
	}

	// Token: 0x06000034 RID: 52
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// adBool limits each menu opening to one ad. Resume and No set it back to true.
			if (this.adBool && AdBuddizBinding.IsReadyToShowAd())
			{
				AdBuddizBinding.ShowAd();
				this.adBool = false;
			}
			this.exitConformation.SetActive(true);
			Time.timeScale = 0f;
		}
		// The texture is re-read from PlayerPrefs every frame, so TextureID must be a valid index
		// into carTextures.
		this.txIndex = PlayerPrefs.GetInt("TextureID");
		this.playerCar.GetComponent<Renderer>().material.mainTexture = this.carTextures[this.txIndex];
	}

	// Token: 0x06000035 RID: 53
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
		// A timeScale of 0 halts physics and scaled-time waits until Resume or No restores it.
		Time.timeScale = 0f;
	}

	// Token: 0x06000036 RID: 54
	public void Resume()
	{
		Time.timeScale = 1f;
		this.LevelPausedPanel.SetActive(false);
		this.adBool = true;
	}

	// Token: 0x06000037 RID: 55
	public void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	// Token: 0x06000038 RID: 56
	public void NextLevel()
	{
		Application.LoadLevel("CarSelection");
	}

	// Token: 0x06000039 RID: 57
	public void MainMenu()
	{
		Application.LoadLevel("MainMenu");
	}

	// Token: 0x0600003A RID: 58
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

	// Token: 0x0600003B RID: 59
	public void GameOver()
	{
		this.LevelOverPanel.SetActive(true);
		if (this.adBool)
		{
			if (Advertisement.IsReady())
			{
				// Unity Ads is tried first. If no ad is ready, StartApp shows one and preloads the
				// next.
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

	// Token: 0x0600003C RID: 60
	public void Back()
	{
		// Loads the scene just before this one in the build order.
		Application.LoadLevel(Application.loadedLevel - 1);
	}

	// Token: 0x0600003D RID: 61
	public void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	// Token: 0x0600003E RID: 62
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

	// Token: 0x0600003F RID: 63
	public void Yes()
	{
		Application.Quit();
	}

	// Token: 0x06000040 RID: 64
	public void No()
	{
		this.exitConformation.SetActive(false);
		Time.timeScale = 1f;
		// Also unpauses audio and allows an ad again.
		AudioListener.pause = false;
		this.adBool = true;
	}
}
