/*
 * Scrolls the main texture of this object's material sideways each frame, moving forward or
 * backward depending on reverse.
 */
using UnityEngine;

public class AnimateTexture : MonoBehaviour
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
			// Offset moves scrollSpeed/10 units per second: with scrollSpeed 1 it advances 0.1 per
			// second, a full texture width in 10 seconds.
			this.offset += (float)(Time.deltaTime * this.scrollSpeed / 10.0);
			base.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(this.offset, 0f));
		}
		if (this.reverse)
		{
			this.offset -= (float)(Time.deltaTime * this.scrollSpeed / 10.0);
			base.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(this.offset, 0f));
		}
	}
}
