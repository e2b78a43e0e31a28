using System;

// Token: 0x02000009 RID: 9
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	// Token: 0x0600001E RID: 30 RVA: 0x000025CA File Offset: 0x000007CA
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}
