using UnityEngine;
using UnityEngine.UI;

public class PointsText : MonoBehaviour {
	public Text Pointstext;
	public bool totalPoints;
	public Text totalPointsText;
	int points;

	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
		// One component shows either the current run score or the saved total, depending on the
		// totalPoints flag.
		if (!totalPoints) {
			points = Mathf.FloorToInt (LevelStatusColliders.points);
			Pointstext.text = points.ToString ();
		} else {
			points = Mathf.FloorToInt (PlayerPrefs.GetInt("TotalPoints"));
			totalPointsText.text = points.ToString ();
		}
	}
}
