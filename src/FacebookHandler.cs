using System;
using UnityEngine;

/// <summary>Kept across scenes. Shares the game's link through Facebook's share page.</summary>
public class FacebookHandler : MonoBehaviour
{
	public static FacebookHandler Instance;

	public string GameUrl = "https://play.google.com/store/apps/details?id=com.example.trains";

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void Share ()
	{
		Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString (GameUrl));
	}
}
