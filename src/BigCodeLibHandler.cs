using System;
using UnityEngine;

/// <summary>Kept across scenes. Shares a text and a link through Twitter or WhatsApp.</summary>
public class BigCodeLibHandler : MonoBehaviour
{
	public static BigCodeLibHandler Instance;

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void TwitterShare (string text, string url)
	{
		Application.OpenURL ("https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString (text) + "&url=" + Uri.EscapeDataString (url));
	}

	public void WhatsAppShare (string text, string url)
	{
		Application.OpenURL ("whatsapp://send?text=" + Uri.EscapeDataString (text + " " + url));
	}
}
