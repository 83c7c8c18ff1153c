/// <summary>
/// Game-wide state and the PlayerPrefs key names. Per-train arrays are indexed by the 0-based
/// train index, in the order of TrainSelectionHandler's trains.
/// </summary>
public static class GlobalVariables
{
	/// <summary>
	/// These are static, so their values survive scene loads even though the scripts that read them
	/// are rebuilt with each scene.
	/// </summary>
	public static eMENU_STATE mMenuState;
	public static eCURRENT_SCENE mCurrentScene;
	/// <summary>
	/// LoadingPage.Start loads this name, so it must be a scene registered in Scenes.Start, such as
	/// "TrainSelection".
	/// </summary>
	public static string sSceneToBeLoaded;
	public static bool LoadSameLevel;

	/// <summary>
	/// These strings are PlayerPrefs keys; changing one leaves the data stored under the old key
	/// unread.
	/// </summary>
	public static string sTotalCoinsAvaliable = "TotalCoinsAvaliable";
	public static string sSoundsString = "Sounds";
	public static string sStarsGainedInEachLevel = "StarsGainedInLevel";
	public static string sTotalStarsGained = "TotalStarsGained";
	public static string sTotalTrainsUnlocked = "TotalTrainsUnlocked";
	public static string sTrainsUnlockedString = "TrainsUnlockedString";
	public static string popupRaised = "popupRaised";
	public static string CountForRateAndShare = "CountForRateAndShare";
	public static string TotalScoreLeaderboards = "TotalScoreLeaderboards";
	public static string LevelSequence = "LevelSequence";
	public static string LevelIncrement = "LevelIncrement";

	/// <summary>
	/// TrainUnlockSystem, VideoKeys and VideoCounts each hold ten entries in train order, matching
	/// iTotalTrainsAvalaiable. Index i is train i+1, so VideoCounts[3] is 3 videos for Train4.
	/// </summary>
	public static string[] TrainUnlockSystem = { "Train1Unlocked", "Train2Unlocked", "Train3Unlocked", "Train4Unlocked", "Train5Unlocked",
		"Train6Unlocked", "Train7Unlocked", "Train8Unlocked", "Train9Unlocked", "Train10Unlocked" };
	public static string[] VideoKeys = { "Train1Videos", "Train2Videos", "Train3Videos", "Train4Videos", "Train5Videos",
		"Train6Videos", "Train7Videos", "Train8Videos", "Train9Videos", "Train10Videos" };
	// Rewarded videos needed to unlock each train.
	public static int[] VideoCounts = { 1, 2, 2, 3, 3, 4, 4, 5, 5, 6 };

	/// <summary>
	/// Scenes.TrainSelection sizes its train array from this value, and Purchaser stores it as the
	/// unlocked count when it unlocks every train.
	/// </summary>
	public static int iTotalTrainsAvalaiable = 10;
	public static int i_CurrentTrainSelected;

	public static int iTrain1Cost = 0;
	public static int iTrain2Cost = 5000;
	public static int iTrain3Cost = 25000;
	public static int iTrain4Cost = 30000;
	public static int iTrain5Cost = 50000;
	public static int iTrain6Cost = 75000;
	public static int iTrain7Cost = 100000;
	public static int iTrain8Cost = 125000;
	public static int iTrain9Cost = 150000;
	public static int iTrain10Cost = 200000;

	public static int iNextLevelToUnlock = 1;
	public static int iCurrentLevel = 1;
	/// <summary>
	/// This matches the five level objects that Scenes.Level builds.
	/// </summary>
	public static int iTotalLevels = 5;
	// The finished level's bonus; gameplay sets it before the level-complete page opens.
	public static int bonusCash = 1000;

	public static bool AllTrainsUnlocked ()
	{
		// Every key must read exactly 1. A key never set reads 0, and the loop returns false at
		// the first locked train.
		foreach (string key in TrainUnlockSystem) {
			if (UnityEngine.PlayerPrefs.GetInt (key) != 1)
				return false;
		}
		return true;
	}
}

public enum eMENU_STATE { Menu, Settings, Store, TrainSelection, LevelSelection, InititalAniamtion, ExitPopUp, UnlockTrainsPopUp, Sharepop }

public enum eCURRENT_SCENE { Menu, TrainSelection, GamePlay }

public enum e_TRAINSELECTIONPAGE_sSTATE { Animating, ButtonEnabled }
