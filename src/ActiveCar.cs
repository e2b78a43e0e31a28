/*
 * Shows the car picked on the selection screen. It reads the saved "Car" index and activates the
 * car and camera at that index, and any other value activates neither.
 */
using UnityEngine;

public class ActiveCar : MonoBehaviour
{
	public GameObject[] objects;

	public GameObject[] Cameras;

	private void Awake()
	{
	}

	private void Start()
	{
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

	private void Update()
	{
	}
}
