/*
 * Moves the player car to destination when the car collides with this object or when Respawn is
 * called. The car is found by its tag at Start.
 */
using UnityEngine;

public class GetSpawningPoint : MonoBehaviour
{
	public GameObject player;

	public Transform destination;

	private bool carHit;

	private void Start()
	{
		this.player = GameObject.FindWithTag("PlayerCar");
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision Car)
	{
		if (Car.gameObject.tag == "PlayerCar")
		{
			this.player.transform.position = this.destination.position;
		}
	}

	public void Respawn()
	{
		this.player.transform.position = this.destination.position;
	}
}
