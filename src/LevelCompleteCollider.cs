/*
 * Finishes a level when the player car enters this trigger. It turns on the Party object and the
 * completion audio, waits timer seconds, and records the current scene as cleared in PlayerPrefs.
 * It then asks the LevelManager on Canvas to show the completion panel. Start looks up these scene
 * objects by name and disables them, so the celebration appears only on entry.
 */
using UnityEngine;

public class LevelCompleteCollider : MonoBehaviour
{
	private bool isHit;

	private GameObject Canvas;

	private GameObject party;

	public AudioSource levelCompleteAudio;

	public float timer = 5f;

	private void Start()
	{
		this.Canvas = GameObject.Find("Canvas");
		this.party = GameObject.Find("Party");
		// Find returns only active objects, so Canvas, Party and Complete must be active when the
		// scene loads.
		this.levelCompleteAudio = GameObject.Find("Complete").GetComponent<AudioSource>();
		this.levelCompleteAudio.enabled = false;
		this.party.SetActive(false);
		this.isHit = false;
	}

	private void Update()
	{
		if (this.isHit)
		{
			// Counts down in scaled time, so setting timeScale to 0 halts it. With the default of
			// 5, the panel appears five seconds after entry.
			this.timer -= Time.deltaTime;
			if (this.timer <= 0f)
			{
				// The saved key equals the scene name; for example, Level07 stores Level07 = 1.
				// Scenes not listed write nothing but still reach LevelComplete.
				if (Application.loadedLevelName == "Level01")
				{
					PlayerPrefs.SetInt("Level01", 1);
				}
				if (Application.loadedLevelName == "Level02")
				{
					PlayerPrefs.SetInt("Level02", 1);
				}
				if (Application.loadedLevelName == "Level03")
				{
					PlayerPrefs.SetInt("Level03", 1);
				}
				if (Application.loadedLevelName == "Level04")
				{
					PlayerPrefs.SetInt("Level04", 1);
				}
				if (Application.loadedLevelName == "Level05")
				{
					PlayerPrefs.SetInt("Level05", 1);
				}
				if (Application.loadedLevelName == "Level06")
				{
					PlayerPrefs.SetInt("Level06", 1);
				}
				if (Application.loadedLevelName == "Level07")
				{
					PlayerPrefs.SetInt("Level07", 1);
				}
				if (Application.loadedLevelName == "Level08")
				{
					PlayerPrefs.SetInt("Level08", 1);
				}
				if (Application.loadedLevelName == "Level09")
				{
					PlayerPrefs.SetInt("Level09", 1);
				}
				if (Application.loadedLevelName == "Level10")
				{
					PlayerPrefs.SetInt("Level10", 1);
				}
				if (Application.loadedLevelName == "Level11")
				{
					PlayerPrefs.SetInt("Level11", 1);
				}
				if (Application.loadedLevelName == "Level11Rev")
				{
					PlayerPrefs.SetInt("Level11Rev", 1);
				}
				if (Application.loadedLevelName == "Level12")
				{
					PlayerPrefs.SetInt("Level12", 1);
				}
				if (Application.loadedLevelName == "Level12Rev")
				{
					PlayerPrefs.SetInt("Level12Rev", 1);
				}
				if (Application.loadedLevelName == "Level13")
				{
					PlayerPrefs.SetInt("Level13", 1);
				}
				if (Application.loadedLevelName == "Level13Rev")
				{
					PlayerPrefs.SetInt("Level13Rev", 1);
				}
				if (Application.loadedLevelName == "Level14")
				{
					PlayerPrefs.SetInt("Level14", 1);
				}
				if (Application.loadedLevelName == "Level15")
				{
					PlayerPrefs.SetInt("Level15", 1);
				}
				if (Application.loadedLevelName == "Level16")
				{
					PlayerPrefs.SetInt("Level16", 1);
				}
				if (Application.loadedLevelName == "Level17")
				{
					PlayerPrefs.SetInt("Level17", 1);
				}
				if (Application.loadedLevelName == "Level18")
				{
					PlayerPrefs.SetInt("Level18", 1);
				}
				if (Application.loadedLevelName == "Level19")
				{
					PlayerPrefs.SetInt("Level19", 1);
				}
				this.Canvas.GetComponent<LevelManager>().LevelComplete();
			}
		}
	}

	private void OnTriggerEnter(Collider Car)
	{
		// Only objects tagged PlayerCar start the sequence, and later entries just set the same
		// flags again.
		if (Car.tag == "PlayerCar")
		{
			this.party.SetActive(true);
			this.levelCompleteAudio.enabled = true;
			this.isHit = true;
		}
	}
}
