using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down from the Inspector value and calls GameOver once it hits zero.
/// </summary>
public class TimeTrail : MonoBehaviour {
	public static bool gameOver = false;
	public float timer;
	public Text Timertext;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		// The timer is held at 0, so GameOver is called again on every frame after time runs out.
		if (timer <= 0) {
			timer = 0f;
			GameObject LevelManager = GameObject.Find ("RCCCanvas");
			LevelManager.GetComponent<LevelManager>().GameOver();
		}
		// Shows the whole seconds that remain: for example, 12.7 shows as 12.
		int seconds = Mathf.FloorToInt(timer);
		Timertext.text = seconds.ToString ();
		}
}
