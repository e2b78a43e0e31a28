/*
 * Keeps a run's score and records level completion. The static points counter, changed by other
 * scripts, is reset when this component starts and copied to totalPoints each frame. Touching a
 * LevelCompleteCollider banks the score, calls the RCCCanvas LevelManager's LevelComplete and sets
 * the current scene's key to 1.
 */
using UnityEngine;

public class LevelStatusColliders : MonoBehaviour {
	public static int points = 0;
	public int totalPoints;
	// Use this for initialization
	void Start () {
		points = 0;
	}

	// Update is called once per frame
	void Update () {
		totalPoints = points;
	}

	void OnCollisionEnter (Collision Car) {
		if (Car.gameObject.tag == "LevelCompleteCollider") {
			// A missing TotalPoints reads as 0. For example, a saved 30 plus a run of 12 stores
			// 42.
			PlayerPrefs.SetInt ("TotalPoints", PlayerPrefs.GetInt ("TotalPoints") + totalPoints);
			Debug.Log (PlayerPrefs.GetInt ("TotalPoints"));
			GameObject LevelManager = GameObject.Find ("RCCCanvas");
			LevelManager.GetComponent<LevelManager>().LevelComplete();

			if (Application.loadedLevelName == "Level01") {
				PlayerPrefs.SetInt ("Level01", 1);
			} 
			if (Application.loadedLevelName == "Level02") {
				PlayerPrefs.SetInt ("Level02", 1);
			}
			if (Application.loadedLevelName == "Level03") {
				PlayerPrefs.SetInt ("Level03", 1);
			}
			if (Application.loadedLevelName == "Level04") {
				PlayerPrefs.SetInt ("Level04", 1);
			}
			if (Application.loadedLevelName == "Level05") {
				PlayerPrefs.SetInt ("Level05", 1);
			}
			if (Application.loadedLevelName == "Level06") {
				PlayerPrefs.SetInt ("Level06", 1);
			}
			if (Application.loadedLevelName == "Level07") {
				PlayerPrefs.SetInt ("Level07", 1);
			}
			// Reversed scenes write the next numbered keys: "Level04Rev" to "Level07Rev" set
			// "Level08" to "Level11".
			if (Application.loadedLevelName == "Level04Rev") {
				PlayerPrefs.SetInt ("Level08", 1);
			}
			if (Application.loadedLevelName == "Level05Rev") {
				PlayerPrefs.SetInt ("Level09", 1);
			}
			if (Application.loadedLevelName == "Level06Rev") {
				PlayerPrefs.SetInt ("Level10", 1);
			}
			if (Application.loadedLevelName == "Level07Rev") {
				PlayerPrefs.SetInt ("Level11", 1);
			}
		}
	}
}
