using TMPro;
using UnityEngine;

/// <summary>
/// Text measuring for labels sized to their text.
/// </summary>
public static class Utility
{
	/// <summary>
	/// The width of the text's visible characters (rich text tags left out), each half the font size wide.
	/// </summary>
	public static float FontSizeWidth(TMP_FontAsset font, string text, float fontSize)
	{
		int count = 0;
		bool tag = false;
		foreach (char c in text)
		{
			if (c == '<')
				tag = true;
			else if (c == '>')
				tag = false;
			else if (!tag)
				count++;
		}
		return count * fontSize * 0.5f;
	}
}
