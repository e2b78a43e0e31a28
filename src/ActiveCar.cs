using UnityEngine;

// Token: 0x02000002 RID: 2
public class ActiveCar : MonoBehaviour
{
	// Token: 0x04000010 RID: 16
	public GameObject[] objects;

	// Token: 0x04000011 RID: 17
	public GameObject[] Cameras;

	// Token: 0x06000008 RID: 8
	private void Awake()
	{
	}

	// Token: 0x06000009 RID: 9
	private void Start()
	{
		// Activates the car and camera at the index saved by the selection screen. Any stored
		// value other than 0, 1 or 2 leaves every car inactive.
		if (PlayerPrefs.GetInt("Car") == 0)
		{
			this.objects[0].SetActive(true);
			this.Cameras[0].SetActive(true);
		}
		else if (PlayerPrefs.GetInt("Car") == 1)
		{
			this.objects[1].SetActive(true);
			this.Cameras[1].SetActive(true);
		}
		else if (PlayerPrefs.GetInt("Car") == 2)
		{
			this.objects[2].SetActive(true);
			this.Cameras[2].SetActive(true);
		}
	}

	// Token: 0x0600000A RID: 10
	private void Update()
	{
	}
}
