using UnityEngine;

// Token: 0x02000008 RID: 8
public class CarSelection : MonoBehaviour
{
	// Token: 0x04000020 RID: 32
	public GameObject[] objects;

	// Token: 0x04000021 RID: 33
	public GameObject Select;

	// Token: 0x04000022 RID: 34
	public GameObject C1Locked;

	// Token: 0x04000023 RID: 35
	public GameObject C2Locked;

	// Token: 0x04000024 RID: 36
	private GameObject activeObject;

	// Token: 0x04000025 RID: 37
	private int activeObjectIdx;

	// Token: 0x04000026 RID: 38
	private Camera mainCamera;

	// Token: 0x04000027 RID: 39
	private bool selectScreen = true;

	// Token: 0x04000028 RID: 40
	public Vector3 cameraOffset = new Vector3(0f, 1f, 0f);

	// Token: 0x06000021 RID: 33
	private void Awake()
	{
		// Every car starts with no input and its engine off, so the selection screen only displays
		// them.
		GameObject[] cars = this.objects;
		foreach (GameObject car in cars)
		{
			car.GetComponent<RCCCarControllerV2>().canControl = false;
			car.GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
			car.GetComponent<RCCCarControllerV2>().engineRunning = false;
		}
		this.mainCamera = Camera.main;
	}

	// Token: 0x06000022 RID: 34
	private void Start()
	{
	}

	// Token: 0x06000023 RID: 35
	private void Update()
	{
		// Car 0 can always be selected, car 1 needs 300 total points and car 2 needs 600. For
		// example, 450 points unlocks car 1 but still shows car 2 locked.
		int totalPoints = Mathf.FloorToInt((float)PlayerPrefs.GetInt("TotalPoints"));
		if (this.activeObjectIdx == 0)
		{
			this.Select.SetActive(true);
			this.C1Locked.SetActive(false);
			this.C2Locked.SetActive(false);
		}
		else if (this.activeObjectIdx == 1 && totalPoints < 300)
		{
			this.C1Locked.SetActive(true);
			this.C2Locked.SetActive(false);
			this.Select.SetActive(false);
		}
		else if (this.activeObjectIdx == 1 && totalPoints >= 300)
		{
			this.Select.SetActive(true);
			this.C1Locked.SetActive(false);
			this.C2Locked.SetActive(false);
		}
		else if (this.activeObjectIdx == 2 && totalPoints < 600)
		{
			this.C2Locked.SetActive(true);
			this.C1Locked.SetActive(false);
			this.Select.SetActive(false);
		}
		else if (this.activeObjectIdx == 2 && totalPoints >= 600)
		{
			this.Select.SetActive(true);
			this.C2Locked.SetActive(false);
			this.C1Locked.SetActive(false);
		}
		else
		{
			this.Select.SetActive(false);
			this.C1Locked.SetActive(false);
			this.C2Locked.SetActive(false);
		}
		if (this.selectScreen)
		{
			// Eases the camera toward a point 15 units behind the shown car, plus cameraOffset. A
			// factor of deltaTime × 10 closes about a sixth of the gap per frame at 60 fps.
			this.mainCamera.transform.position = Vector3.Lerp(this.mainCamera.transform.position, this.objects[this.activeObjectIdx].transform.position + -this.mainCamera.transform.forward * 15f + this.cameraOffset, Time.deltaTime * 10f);
		}
	}

	// Token: 0x06000024 RID: 36
	public void SelectButton()
	{
		// ActiveCar reads this saved index when the level loads.
		PlayerPrefs.SetInt("Car", this.activeObjectIdx);
		Application.LoadLevel("LevelSelection");
	}

	// Token: 0x06000025 RID: 37
	public void NextButton()
	{
		// Wraps around so the index always stays inside the objects array.
		this.activeObjectIdx++;
		if (this.activeObjectIdx >= this.objects.Length)
		{
			this.activeObjectIdx = 0;
		}
	}

	// Token: 0x06000026 RID: 38
	public void PreviousButton()
	{
		// Wraps to the last car, which keeps the index valid for objects.
		this.activeObjectIdx--;
		if (this.activeObjectIdx < 0)
		{
			this.activeObjectIdx = this.objects.Length - 1;
		}
	}
}
