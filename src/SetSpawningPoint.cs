/*
 * Moves the PlayerCar-tagged object to destination's position when it enters this trigger or when
 * Respawn is called; its rotation is left unchanged.
 */
using UnityEngine;

public class SetSpawningPoint : MonoBehaviour {

	public GameObject player;
	public Transform destination;

	void Start () {
		player = GameObject.FindWithTag ("PlayerCar");

	}

	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider obj) {
		if (obj.tag == "PlayerCar") {
			player.transform.position = destination.position;
		}
	}

	public void Respawn () {
		player.transform.position = destination.position;
	}
}
