/*
 * Persists across scene loads and reports an achievement to the game services when every train's
 * unlock key is set.
 */
using UnityEngine;

public enum eACHIEVEMENTSTAG { Unlock_AllTrains }

/// <summary>Kept across scenes. Reports the achievements whose condition holds.</summary>
public class AchievementsHandler : MonoBehaviour
{
	public static AchievementsHandler Instance;

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void CheckForAchievements (eACHIEVEMENTSTAG tag)
	{
		// This reports again on every call while the condition holds.
		if (tag == eACHIEVEMENTSTAG.Unlock_AllTrains && GlobalVariables.AllTrainsUnlocked ())
			PlayGameServicesHandler.Instance.UnlockAchievement (10);
	}
}
