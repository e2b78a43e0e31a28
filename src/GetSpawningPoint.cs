using UnityEngine;

// Token: 0x02000009 RID: 9
public class GetSpawningPoint : MonoBehaviour
{
	// Token: 0x04000029 RID: 41
	public GameObject player;

	// Token: 0x0400002A RID: 42
	public Transform destination;

	// Token: 0x0400002B RID: 43
	private Transform temp;

	// Token: 0x0400002C RID: 44
	private bool carHit;

	// Token: 0x06000028 RID: 40
	private void Start()
	{
		this.player = GameObject.FindWithTag("PlayerCar");
	}

	// Token: 0x06000029 RID: 41
	private void Update()
	{
	}

	// Token: 0x0600002A RID: 42
	private void OnCollisionEnter(Collision Car)
	{
		if (Car.gameObject.tag == "PlayerCar")
		{
			// Any collision with the player car moves it to destination. Only position changes, so
			// rotation and velocity carry over.
			this.player.transform.position = this.destination.position;
		}
	}

	// Token: 0x0600002B RID: 43
	public void Respawn()
	{
		this.player.transform.position = this.destination.position;
	}
}
