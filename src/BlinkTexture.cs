using System.Collections;
using UnityEngine;

// Token: 0x02000006 RID: 6
public class BlinkTexture : MonoBehaviour
{
	// Token: 0x0400001B RID: 27
	private float offset;

	// Token: 0x0400001C RID: 28
	private bool textureOn;

	// Token: 0x06000018 RID: 24
	private void Start()
	{
		this.textureOn = true;
	}

	// Token: 0x06000019 RID: 25
	private void Update()
	{
		// Toggles the texture offset between 1 and 0 about once a second. The waits use scaled
		// time, so the toggling freezes while the game is paused.
		if (this.textureOn)
		{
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

	// Token: 0x0600001A RID: 26
	private IEnumerator Off()
	{
		yield return new WaitForSeconds(1f);
		this.textureOn = false;
		yield break;
	}

	// Token: 0x0600001B RID: 27
	private IEnumerator On()
	{
		yield return new WaitForSeconds(1f);
		this.textureOn = true;
		yield break;
	}
}
