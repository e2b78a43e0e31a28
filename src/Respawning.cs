using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Heyzap;

/// <summary>
/// Tracks which checkpoint the car has reached, so that Respawn can put it back at the last one
/// passed.
/// </summary>
public class Respawning : MonoBehaviour {
	public Transform[] checkPoints;
	public int currentIndex = 0;
	public GameObject Car;
	public GameObject LevelOverPanel;

	// Use this for initialization
	void Start () {
		Car = GameObject.FindWithTag ("PlayerCar");
		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZIncentivizedAd.Fetch();
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
	}

	// Update is called once per frame
	void Update () {
		if (currentIndex >= checkPoints.Length) {
			return;
		}
		float dist = Vector3.Distance (Car.transform.position, checkPoints [currentIndex].transform.position);

		// Coming within 5 units moves the target to the next checkpoint; after the last one, none
		// is left to count.
		if (dist <= 5f) {
			currentIndex++;
		}
		Debug.Log ("Distance" + dist);
	}

	public void Respawn () {
		Time.timeScale = 1;
		if (Advertisement.IsReady ("rewardedVideoZone")) {
			Advertisement.Show ("rewardedVideoZone");
		} else if (HZIncentivizedAd.IsAvailable ()) {
			HZIncentivizedAd.Show ();
		}
		LevelOverPanel.SetActive (false);
		// The last checkpoint reached, or the first one while none has been.
		Car.transform.position = checkPoints [Mathf.Max (currentIndex - 1, 0)].transform.position;
		Car.transform.rotation = checkPoints [Mathf.Max (currentIndex - 1, 0)].transform.rotation;

	}
}
