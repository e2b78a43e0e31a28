/*
 * When the player car enters this trigger, the camera's follow scripts are disabled and the camera
 * circles the car from then on.
 */
using UnityEngine;

public class CameraRotate : MonoBehaviour
{
	public Camera Cam;

	private Transform target;

	private bool carHit;

	private void Start()
	{
		this.target = GameObject.FindWithTag("PlayerCar").transform;
	}

	private void Update()
	{
		if (this.carHit)
		{
			// Looking at the target first and then stepping right in camera space swings the
			// camera around the car at about one unit per second.
			this.Cam.transform.LookAt(this.target);
			this.Cam.transform.Translate(Vector3.right * Time.deltaTime);
		}
	}

	private void OnTriggerEnter(Collider CollidingObject)
	{
		if (CollidingObject.tag == "PlayerCar")
		{
			this.Cam.GetComponent<RCCCarCamera>().enabled = false;
			this.Cam.GetComponent<RCCCamManager>().enabled = false;
			this.carHit = true;
		}
	}
}
