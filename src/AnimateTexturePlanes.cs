using UnityEngine;

// Token: 0x02000004 RID: 4
public class AnimateTexturePlanes : MonoBehaviour
{
	// Token: 0x04000015 RID: 21
	public bool reverse;

	// Token: 0x04000016 RID: 22
	private float offset;

	// Token: 0x04000017 RID: 23
	public float scrollSpeed = 1f;

	// Token: 0x06000010 RID: 16
	private void Start()
	{
	}

	// Token: 0x06000011 RID: 17
	private void Update()
	{
		if (!this.reverse)
		{
			// Scrolls vertically by a tenth of scrollSpeed per second. At the default of 1, one
			// full texture height takes ten seconds.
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
