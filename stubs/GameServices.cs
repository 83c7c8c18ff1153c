// Stand-in for the game-services SDK (sign-in, leaderboard, achievements): no server is reached.
// Sign-in succeeds; reported scores and achievements are kept in memory and the show calls print
// what was reported.
using System;
using System.Collections.Generic;
using System.Linq;

public static class GameServices
{
	static long bestScore;
	static readonly SortedSet<int> achievements = new SortedSet<int> ();

	public static bool IsSignedIn { get; private set; }

	internal static void Reset ()
	{
		IsSignedIn = false;
		bestScore = 0;
		achievements.Clear ();
	}

	public static void SignIn (Action<bool> onResult)
	{
		IsSignedIn = true;
		Console.WriteLine ("[services] signed in");
		onResult (true);
	}

	public static void SignOut ()
	{
		IsSignedIn = false;
		Console.WriteLine ("[services] signed out");
	}

	public static void ReportScore (long score, Action<bool> onResult)
	{
		bestScore = Math.Max (bestScore, score);
		Console.WriteLine ("[services] score reported: " + score);
		if (onResult != null)
			onResult (true);
	}

	public static void ReportAchievement (int id)
	{
		achievements.Add (id);
		Console.WriteLine ("[services] achievement reported: " + id);
	}

	public static void ShowLeaderboard (Action<bool> onClosed)
	{
		Console.WriteLine ("[services] leaderboard: best score " + bestScore);
		if (onClosed != null)
			onClosed (true);
	}

	public static void ShowAchievements ()
	{
		Console.WriteLine ("[services] achievements: " + string.Join (", ", achievements.Select (a => a.ToString ())));
	}
}
