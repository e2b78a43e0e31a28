/*
 * Blinks a set of lights between intensity and zero. Update applies the current state each frame
 * and starts a one-second coroutine that flips lightOn to the other state.
 */
using System.Collections;
using UnityEngine;

public class BlinkLight : MonoBehaviour
{
	public Light[] pointLight;

	public float intensity = 4f;

	private bool lightOn = true;

	private void Start()
	{
		this.lightOn = true;
	}

	private void Update()
	{
		if (this.lightOn)
		{
			for (int i = 0; i < this.pointLight.Length; i++)
			{
				this.pointLight[i].intensity = this.intensity;
			}
			// Off sets lightOn false one second after it starts, which moves Update into the dark
			// branch.
			base.StartCoroutine(this.Off());
		}
		else
		{
			for (int j = 0; j < this.pointLight.Length; j++)
			{
				this.pointLight[j].intensity = 0f;
			}
			base.StartCoroutine(this.On());
		}
	}

	private IEnumerator Off()
	{
		yield return new WaitForSeconds(1f);
		this.lightOn = false;
	}

	private IEnumerator On()
	{
		yield return new WaitForSeconds(1f);
		this.lightOn = true;
	}
}
