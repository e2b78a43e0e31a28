using UnityEngine;

public class CarColor : MonoBehaviour {
    public float rotationSpeed = 10.0f;

	// Use this for initialization
	void Start () {
        // Restores normal time so the deltaTime-scaled spin below actually turns.
        Time.timeScale = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(Vector3.up, Time.deltaTime * rotationSpeed);
	}
}
