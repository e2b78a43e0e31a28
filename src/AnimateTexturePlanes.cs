/*
 * Scrolls the main texture of this object's material vertically each frame, with reverse choosing
 * the direction; the horizontal offset stays at zero.
 */
using UnityEngine;

public class AnimateTexturePlanes : MonoBehaviour
{
	public bool reverse;

	private float offset;

	public float scrollSpeed = 1f;

	private void Start()
	{
	}

	private void Update()
	{
		if (!this.reverse)
		{
			// Offset changes by scrollSpeed/10 per second, so a scrollSpeed of 2 moves it 0.2
			// texture heights per second.
			this.offset += (float)(Time.deltaTime * this.scrollSpeed / 10.0);
			base.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0f, this.offset));
		}
		if (this.reverse)
		{
			this.offset -= (float)(Time.deltaTime * this.scrollSpeed / 10.0);
			base.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0f, this.offset));
		}
	}
}
