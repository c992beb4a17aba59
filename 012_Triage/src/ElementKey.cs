/*
 * Wraps a string key; only a null argument gets a newly generated GUID string.
 */
using System;

internal class ElementKey
{
	private string key;

	public string GetKey()
	{
		return key;
	}

	public void SetKey(string value)
	{
		key = value;
	}

	public ElementKey(string key = null)
	{
		if (key == null)
		{
			SetKey(Guid.NewGuid().ToString());
		}
		else
		{
			SetKey(key);
		}
	}
}
