using UnityEngine;

// Token: 0x02000003 RID: 3
public class AnimateTexture : MonoBehaviour
{
	// Token: 0x04000012 RID: 18
	public bool reverse;

	// Token: 0x04000013 RID: 19
	private float offset;

	// Token: 0x04000014 RID: 20
	public float scrollSpeed = 1f;

	// Token: 0x0600000C RID: 12
	private void Start()
	{
	}

	// Token: 0x0600000D RID: 13
	private void Update()
	{
		if (!this.reverse)
		{
			// Scrolls horizontally by a tenth of scrollSpeed per second. At the default of 1, one
			// full texture width takes ten seconds.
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
