// Stand-in for NGUI, the UI kit.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIToggle : MonoBehaviour
{
	public bool value;

	void OnClick()
	{
		value = !value;
	}
}

public class UILocalize : MonoBehaviour
{
	public string key;

	/// <summary>
	/// Runs only when called; NGUI's UILocalize also runs it itself on Start.
	/// </summary>
	public void OnLocalize()
	{
		GetComponent<UILabel>().text = Localization.Get(key);
	}
}

public static class Localization
{
	static string[][] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization.txt")).Select(l => l.Split(',', 2)).ToArray();

	public static string Get(string key)
	{
		return lines.FirstOrDefault(l => l[0] == key)?[1] ?? key;
	}
}
