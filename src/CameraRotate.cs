using UnityEngine;

// Token: 0x02000007 RID: 7
public class CameraRotate : MonoBehaviour
{
	// Token: 0x0400001D RID: 29
	public Camera Cam;

	// Token: 0x0400001E RID: 30
	private Transform target;

	// Token: 0x0400001F RID: 31
	private bool carHit;

	// Token: 0x0600001D RID: 29
	private void Start()
	{
		// Needs an object tagged PlayerCar in the scene at start.
		this.target = GameObject.FindWithTag("PlayerCar").transform;
	}

	// Token: 0x0600001E RID: 30
	private void Update()
	{
		// Once the car enters this trigger, the camera keeps facing it while drifting sideways one
		// unit per second.
		if (this.carHit)
		{
			this.Cam.transform.LookAt(this.target);
			this.Cam.transform.Translate(Vector3.right * Time.deltaTime);
		}
	}

	// Token: 0x0600001F RID: 31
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
