using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartAppWrapper.loadAd();
	}

	// Update is called once per frame
	void Update () {
		// The app quits only if StartApp does not handle the back press itself.
		if (Input.GetKeyUp(KeyCode.Escape) == true && !StartAppWrapper.onBackPressed(this.gameObject.name)) {
			exit();
		}
	}

	private void exit() {
		Application.Quit ();
	}
}
