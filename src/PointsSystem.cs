/*
 * Awards or removes points for one obstacle. With addPoints true, a Car-tagged collider entering
 * the trigger adds 10 to LevelStatusColliders.points. Otherwise, colliding with a Car or Cone
 * subtracts 1. The hit latch allows one change per object, and the matching image shows until
 * Update's countdown hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsSystem : MonoBehaviour {
	public GameObject  subtractPointsImage;
	public GameObject addPointsImage;
	bool hit;
	public float timer = 5f;
	bool anim;
	public bool addPoints = true;

	// Use this for initialization
	void Start () {
		subtractPointsImage = GameObject.Find ("/RCCCanvas/PointsSubtractImage");
		subtractPointsImage.GetComponent <Image> ().enabled = false;
		addPointsImage = GameObject.Find ("/RCCCanvas/PointsAddImage");
		addPointsImage.GetComponent <Image> ().enabled = false;
	}

	// Update is called once per frame
	void Update () {
		if (anim) {
			timer -= Time.deltaTime;
			if (timer <= 0f) {
				subtractPointsImage.GetComponent <Image> ().enabled = false;
				addPointsImage.GetComponent <Image> ().enabled = false;
				anim = false;
				// Later countdowns last 1.2 seconds; only the first one uses the inspector value,
				// 5 by default.
				timer = 1.2f;
			}
		}
	}
	 
	void OnCollisionEnter (Collision Car) {
		if (!addPoints) {
			if (Car.gameObject.tag == "Car" || Car.gameObject.tag == "Cone") {
				if (!hit) {
					LevelStatusColliders.points--;
					subtractPointsImage.GetComponent <Image> ().enabled = true;
					anim = true;
				}
				hit = true;

			}
		}
	}

	void OnTriggerEnter (Collider Car) {
		if (addPoints) {

			if (Car.tag == "Car") {
				if (!hit) {
					LevelStatusColliders.points += 10;
					addPointsImage.GetComponent <Image>().enabled = true;
					anim = true;
				}
				hit = true;
			}
		}
	}
}
