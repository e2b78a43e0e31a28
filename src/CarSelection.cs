/*
 * Runs the car selection screen. The previous and next buttons move activeObjectIdx through
 * objects with wraparound. Update eases the main camera toward the current car and shows either
 * Select or a lock panel based on the saved points. SelectButton saves the index as "Car" for the
 * driving scene.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour
{
	public GameObject[] objects;

	public GameObject Select;

	public GameObject C1Locked;

	public GameObject C2Locked;

	private GameObject activeObject;

	private int activeObjectIdx;

	private Camera mainCamera;

	private bool selectScreen = true;

	public Vector3 cameraOffset = new Vector3(0f, 1f, 0f);

	private void Awake()
	{
		// The showroom cars are kept from taking input or running their engines.
		foreach (GameObject car in this.objects)
		{
			car.GetComponent<RCCCarControllerV2>().canControl = false;
			car.GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
			car.GetComponent<RCCCarControllerV2>().engineRunning = false;
		}
		this.mainCamera = Camera.main;
	}

	private void Start()
	{
	}

	private void Update()
	{
		// Index 1 unlocks at 300 points and index 2 at 600. With 450 points, index 1 shows Select
		// and index 2 shows C2Locked.
		int totalPoints = Mathf.FloorToInt(PlayerPrefs.GetInt("TotalPoints"));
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
			// The target is the car position pulled 15 units back along the camera's forward
			// direction, plus cameraOffset. At 60 fps the factor is about 0.17, so each frame
			// closes about a sixth of the gap.
			this.mainCamera.transform.position = Vector3.Lerp(this.mainCamera.transform.position, this.objects[this.activeObjectIdx].transform.position + -this.mainCamera.transform.forward * 15f + this.cameraOffset, Time.deltaTime * 10f);
		}
	}

	/// <summary>
	/// Saves the index without checking points, so locked cars stay unselectable only while Select
	/// is hidden.
	/// </summary>
	public void SelectButton()
	{
		PlayerPrefs.SetInt("Car", this.activeObjectIdx);
		Application.LoadLevel("LevelSelection");
	}

	public void NextButton()
	{
		this.activeObjectIdx++;
		if (this.activeObjectIdx >= this.objects.Length)
		{
			this.activeObjectIdx = 0;
		}
	}

	public void PreviousButton()
	{
		this.activeObjectIdx--;
		if (this.activeObjectIdx < 0)
		{
			this.activeObjectIdx = this.objects.Length - 1;
		}
	}
}
