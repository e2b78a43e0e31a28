/*
 * Lets the player cycle through car textures and pick one. Each frame the current texture goes
 * onto the car, and either the select button or one unlock panel is shown, depending on a saved
 * level flag for that index. Next and Previous move the index and wrap it around the texture
 * array. SelectColor saves the index under "TextureID" and loads the next scene. Index 0 is always
 * selectable, and indices 1 to 3 each depend on their own flag.
 */
using UnityEngine;

public class ColorSelection : MonoBehaviour {

    public GameObject playerCar;
    public Texture[] carTextures;
    /// <summary>
    /// Index into carTextures; Next and Previous keep it within 0 to Length-1.
    /// </summary>
    public int txIndex;

    public GameObject selectBtn;
    public GameObject unlockPanel1;
    public GameObject unlockPanel2;
    public GameObject unlockPanel3;

	// Use this for initialization
	void Start () {
        txIndex = 0;
        selectBtn.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
        PlayerPrefs.GetInt("TextureID");
		// Reassigned every frame, so a Next or Previous press shows on the car at once.
		playerCar.GetComponent<Renderer>().material.mainTexture = carTextures[txIndex];

        if (txIndex == 0)
        {
            selectBtn.SetActive(true);

            unlockPanel1.SetActive(false);
            unlockPanel2.SetActive(false);
            unlockPanel3.SetActive(false);
        }

        // Index 1 is selectable only when "Level05" is saved as 1. A value of 0, which is also
        // what a missing key returns, hides the button and shows the first panel.
        if (txIndex == 1 && PlayerPrefs.GetInt("Level05") == 1)
        {
            selectBtn.SetActive(true);

            unlockPanel1.SetActive(false);
            unlockPanel2.SetActive(false);
            unlockPanel3.SetActive(false);
        }

        else if (txIndex == 1 && PlayerPrefs.GetInt("Level05") == 0)
        {
            selectBtn.SetActive(false);

            unlockPanel1.SetActive(true);
            unlockPanel2.SetActive(false);
            unlockPanel3.SetActive(false);
        }

        // Same pattern with "Level10" and the second panel.
        if (txIndex == 2 && PlayerPrefs.GetInt("Level10") == 1)
        {
            selectBtn.SetActive(true);

            unlockPanel1.SetActive(false);
            unlockPanel2.SetActive(false);
            unlockPanel3.SetActive(false);
        }

        else if (txIndex == 2 && PlayerPrefs.GetInt("Level10") == 0)
        {
            selectBtn.SetActive(false);

            unlockPanel1.SetActive(false);
            unlockPanel2.SetActive(true);
            unlockPanel3.SetActive(false);
        }

        // Same pattern with "Level13" and the third panel. Indices above 3 match no branch, so the
        // UI keeps its last state.
        if (txIndex == 3 && PlayerPrefs.GetInt("Level13") == 1)
        {
            selectBtn.SetActive(true);

            unlockPanel1.SetActive(false);
            unlockPanel2.SetActive(false);
            unlockPanel3.SetActive(false);
        }

        else if (txIndex == 3 && PlayerPrefs.GetInt("Level13") == 0)
        {
            selectBtn.SetActive(false);

            unlockPanel1.SetActive(false);
            unlockPanel2.SetActive(false);
            unlockPanel3.SetActive(true);
        }

	}

    public void Next()
    {
        txIndex += 1;
        // With four textures, Next from 3 gives 4, which is past the last index, so it wraps to 0.
        if (txIndex > carTextures.Length - 1)
        {
            txIndex = 0;
        }
    }

    public void Previous()
    {
        txIndex -= 1;
        if (txIndex < 0)
        {
            // Previous from 0 wraps to the last index.
            txIndex = carTextures.Length -1;
        }
    }

    public void SelectColor()
    {
        // Saved before the scene loads so later scenes can read the chosen index.
        PlayerPrefs.SetInt("TextureID", txIndex);
        Application.LoadLevel("EnvironmentSelection");
    }


}
