/*
 * Passes sign-in, sign-out, score, leaderboard and achievement calls straight to GameServices. Any
 * scene reaches it through Instance, since Awake keeps its object across loads.
 */
using System;
using UnityEngine;

public enum SignInEvent { None, InGameSignInClick }

/// <summary>Kept across scenes. Sign-in, leaderboard and achievements through the game services.</summary>
public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void AuthenticateOrLogin (SignInEvent signInEvent)
	{
		// signInEvent only labels the logged result; the same sign-in runs for every value.
		GameServices.SignIn (success => Debug.Log ("Sign in (" + signInEvent + "): " + success));
	}

	public void Logout ()
	{
		GameServices.SignOut ();
	}

	public bool IsSignedIn ()
	{
		return GameServices.IsSignedIn;
	}

	public void ShowAcheivements ()
	{
		GameServices.ShowAchievements ();
	}

	public void ShowLeaderBoard (Action<bool> callback)
	{
		// The callback is passed through as is, so its timing is GameServices' own.
		GameServices.ShowLeaderboard (callback);
	}

	public void PushScoreToLeaderBoard (int score, Action<bool> callback)
	{
		GameServices.ReportScore (score, callback);
	}

	public void UnlockAchievement (int number)
	{
		GameServices.ReportAchievement (number);
	}
}
