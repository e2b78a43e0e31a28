/*
 * Plays a game-over sequence when a PlayerCar-tagged collider enters this trigger. For 4 seconds
 * the car camera scripts are disabled, the camera keeps looking at the car while drifting, and the
 * "Over" audio is enabled. Then the Canvas LevelManager's GameOver runs and the state resets for
 * another hit.
 */
using UnityEngine;

public class LevelOver : MonoBehaviour {

	GameObject Canvas;
	Transform target;
	public Camera Cam;
	bool isHit;
	float timer = 4.0f;
	public AudioSource levelOverAudio;
	// Use this for initialization
	void Start () {
		Canvas = GameObject.Find ("Canvas");
		levelOverAudio = GameObject.Find ("Over").GetComponent<AudioSource>();
		levelOverAudio.enabled = false;
		target = GameObject.FindWithTag ("PlayerCar").transform;
		isHit = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isHit) {
			Cam.GetComponent<RCCCarCamera>().enabled = false;
			Cam.GetComponent<RCCCamManager>().enabled = false;
			Cam.transform.LookAt (target);
			// Translate works in the camera's local space, so combined with LookAt each frame the
			// camera swings around the car at about 1 unit per second.
			Cam.transform.Translate (Vector3.right * Time.deltaTime);
			timer -= Time.deltaTime;
			levelOverAudio.enabled = true;
			if (timer <= 0f) {
				Canvas.GetComponent<LevelManager> ().GameOver ();
				Cam.GetComponent<RCCCarCamera>().enabled = true;
				Cam.GetComponent<RCCCamManager>().enabled = true;
				levelOverAudio.enabled = false;
				timer = 4f;
				isHit = false;
			}
		}
	}

	void OnTriggerEnter (Collider Car) {
		if (Car.tag == "PlayerCar") {
			isHit = true;
		}
	}
}
