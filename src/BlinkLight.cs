using System.Collections;
using UnityEngine;

// Token: 0x02000005 RID: 5
public class BlinkLight : MonoBehaviour
{
	// Token: 0x04000018 RID: 24
	public Light[] pointLight;

	// Token: 0x04000019 RID: 25
	public float intensity = 4f;

	// Token: 0x0400001A RID: 26
	private bool lightOn = true;

	// Token: 0x06000013 RID: 19
	private void Start()
	{
		this.lightOn = true;
	}

	// Token: 0x06000014 RID: 20
	private void Update()
	{
		// Lights alternate between the set intensity and zero. Each phase lasts about one second
		// before the coroutine flips the flag.
		if (this.lightOn)
		{
			for (int i = 0; i < this.pointLight.Length; i++)
			{
				this.pointLight[i].intensity = this.intensity;
			}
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

	// Token: 0x06000015 RID: 21
	private IEnumerator Off()
	{
		// This is a scaled-time wait, so the flag stops flipping while timeScale is 0.
		yield return new WaitForSeconds(1f);
		this.lightOn = false;
		yield break;
	}

	// Token: 0x06000016 RID: 22
	private IEnumerator On()
	{
		yield return new WaitForSeconds(1f);
		this.lightOn = true;
		yield break;
	}
}
