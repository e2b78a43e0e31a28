/*
 * Flashes a texture by toggling its horizontal main-texture offset between 1 and 0, with
 * one-second coroutines flipping textureOn the same way BlinkLight flips its lights.
 */
using System.Collections;
using UnityEngine;

public class BlinkTexture : MonoBehaviour
{
	private float offset;

	private bool textureOn;

	private void Start()
	{
		this.textureOn = true;
	}

	private void Update()
	{
		if (this.textureOn)
		{
			// An offset of 1 versus 0 shifts the texture by exactly one full width along x.
			this.offset = 1f;
			base.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(this.offset, 0f));
			base.StartCoroutine(this.Off());
		}
		else
		{
			this.offset = 0f;
			base.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(this.offset, 0f));
			base.StartCoroutine(this.On());
		}
	}

	private IEnumerator Off()
	{
		yield return new WaitForSeconds(1f);
		this.textureOn = false;
	}

	private IEnumerator On()
	{
		yield return new WaitForSeconds(1f);
		this.textureOn = true;
	}
}
