/*
 * Drives the level-complete panel. Start registers the static Instance, readies the X button and
 * hides the panel. Open shows it again, awards bonus cash, advances several PlayerPrefs counters
 * (rate/share tally, level sequence, achievement tally, leaderboard total), stops the game sounds
 * and starts three staggered iTween counters that call the update methods by name. NextClick uses
 * the tally Open stored to choose between a rate or share popup and loading the next level. The
 * reward handlers add coins and refresh the total label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelCompletePage : MonoBehaviour
{

	public static LevelCompletePage Instance;
	public Text Damage, DamageCash, BonusCash, TotalCash;
	public GameObject XButton;
	public Text TotalCoins;
	/// <summary>
	/// Completed-level tally as read in Open; NextClick compares it with the rate and share level
	/// lists, so it is only meaningful after Open has run.
	/// </summary>
	int count;
	/// <summary>
	/// Set by NextClick when a rate or share popup opens; while true, NextClick does not load the
	/// next level.
	/// </summary>
	bool RateOrShareIsThere;

	void Start ()
	{
		Instance = this;
		XButton.SetActive (true);
		XButton.GetComponent<Button> ().interactable = true;
		gameObject.SetActive (false);
	}

	public void Open ()
	{
		gameObject.SetActive (true);

		AdsManager.Instance.AddCoins (GlobalVariables.bonusCash, false);
		// The integer overload of Random.Range excludes the upper bound, so the shown damage is 80
		// to 99 percent.
		int val = Random.Range (80, 100);
		SoundController.Instance.PlayLevelComplete ();

		// The first completion stores 1 and later ones add one, e.g. 4 becomes 5; the read below
		// fills count on either branch.
		if (!PlayerPrefs.HasKey (GlobalVariables.CountForRateAndShare)) {
			PlayerPrefs.SetInt (GlobalVariables.CountForRateAndShare, 1);
		} else {
			count = PlayerPrefs.GetInt (GlobalVariables.CountForRateAndShare);
			count = count + 1;
			PlayerPrefs.SetInt (GlobalVariables.CountForRateAndShare, count);
		}
		count = PlayerPrefs.GetInt (GlobalVariables.CountForRateAndShare);

		UpdateCoins ();

		AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, 0);
		SoundController.Instance._TrainSource.Stop ();
		SoundController.Instance._BGSource.Stop ();
		SoundController.Instance._BlastSound.Stop ();
		SoundController.Instance._Explosion.Stop ();
		achievementUnlocking ();
		SetLevelSeqence ();
		int TotalScoreLeaderboards = PlayerPrefs.GetInt (GlobalVariables.TotalScoreLeaderboards);
		// Each completion adds 1000 to the stored total, and the new total is what gets pushed.
		PlayerPrefs.SetInt (GlobalVariables.TotalScoreLeaderboards, TotalScoreLeaderboards + 1000);
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (PlayerPrefs.GetInt (GlobalVariables.TotalScoreLeaderboards), null);
		// iTween looks up the onupdate method by its string name, so the name must match one of
		// the update methods below.
		iTween.ValueTo (gameObject, iTween.Hash ("delay", 1, "from", 0, "to", val,
			"time", 1f,
			"onupdatetarget", gameObject,
			"onupdate", "updateDamagePercent",
			"easetype", iTween.EaseType.easeOutQuad));

		// Delays of 1, 2.5 and 4 seconds with 1-second runs make the three counters animate one
		// after another.
		iTween.ValueTo (gameObject, iTween.Hash ("delay", 2.5f, "from", 0, "to", GlobalVariables.bonusCash,
			"time", 1f,
			"onupdatetarget", gameObject,
			"onupdate", "updateBonusText",
			"easetype", iTween.EaseType.easeOutQuad));

		// The target is read when Open runs, after the AddCoins call at its top.
		iTween.ValueTo (gameObject, iTween.Hash ("delay", 4, "from", 0, "to", PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable),
			"time", 1f,
			"onupdatetarget", gameObject,
			"onupdate", "updateTotalCash",
			"easetype", iTween.EaseType.easeOutQuad));

	}

	void updateDamagePercent (int newValue1)
	{
		Damage.text = "" + newValue1 + " %";
	}

	void updateBonusText (int newValue2)
	{
		DamageCash.text = "" + newValue2;
	}

	void updateTotalCash (int newValue3)
	{
		TotalCash.text = "" + newValue3;
	}

	public void SetLevelSeqence ()
	{
		// A missing key reads as 0, the first level.
		int currntLevel = PlayerPrefs.GetInt (GlobalVariables.LevelSequence);
		Debug.Log ("Levels Length " + LevelEnabler.mee.levels_all.Length + "  : " + currntLevel);
		// Wraps to 0 when the next index would be past the last level. Otherwise it adds one, so
		// with 5 levels the index goes 3, 4, then 0.
		if (LevelEnabler.mee.levels_all.Length <= currntLevel + 1) {
			currntLevel = 0;
			Debug.Log ("Level Sequnce Reseted");
		} else {
			currntLevel = currntLevel + 1; 
			Debug.Log ("Level ++");
		}

		PlayerPrefs.SetInt (GlobalVariables.LevelSequence, currntLevel);
		Debug.Log ("Level Seq :: " + PlayerPrefs.GetInt (GlobalVariables.LevelSequence));
	}

	void achievementUnlocking ()
	{
		// Strict comparisons mean the 3rd, 6th, 11th and 21st completions first reach achievements
		// 1, 3, 4 and 7; every later completion repeats the unlock calls.
		PlayerPrefs.SetInt (GlobalVariables.LevelIncrement, PlayerPrefs.GetInt (GlobalVariables.LevelIncrement) + 1);

		if (PlayerPrefs.GetInt (GlobalVariables.LevelIncrement) > 2) {
			PlayGameServicesHandler.Instance.UnlockAchievement (1);
		}

		if (PlayerPrefs.GetInt (GlobalVariables.LevelIncrement) > 5) {
			PlayGameServicesHandler.Instance.UnlockAchievement (3);
		}
		if (PlayerPrefs.GetInt (GlobalVariables.LevelIncrement) > 10) {
			PlayGameServicesHandler.Instance.UnlockAchievement (4);
		}

		if (PlayerPrefs.GetInt (GlobalVariables.LevelIncrement) > 20) {
			PlayGameServicesHandler.Instance.UnlockAchievement (7);
		}
	}

	public void Close ()
	{
		gameObject.SetActive (false);
	}

	public void TwitterButton ()
	{
		BigCodeLibHandler.Instance.TwitterShare (Application.productName, AdsManager.Instance.TwitterUrl);
	}
	public void WhatsappButton ()
	{
		BigCodeLibHandler.Instance.WhatsAppShare (Application.productName, AdsManager.Instance.whatsappUrl);
	}

	public void ShareClicked ()
	{
		FacebookHandler.Instance.Share ();
	}

	public void Retry ()
	{
		GlobalVariables.LoadSameLevel = true;

		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}

	public void XReward ()
	{
		AdsManager.Instance.ShowRewardedVideo (RewardType.XRward);
	}

	public void NextClick ()
	{
		// A listed count opens the rate page only while not yet rated, but the share page opens
		// whenever its count matches, so both can open together.
		foreach (int item in AdsManager.Instance.rateLevels) {
			if (item == count) {
				if (!AdsManager.Instance.IsRated) {
					Debug.Log ("Rate Popup Open");
					RatePage.Instance.Open ();
					RateOrShareIsThere = true;
				}
			}
		}

		foreach (int item in AdsManager.Instance.shareLevels) {
			if (item == count) {
				SharePage.Instance.Open ();
				RateOrShareIsThere = true;
			}
		}
		if (!RateOrShareIsThere) {
			OpenNextLevel ();
		}
	}

	public void OpenNextLevel ()
	{
		// The scene name is stored before LoadingScene is requested.
		GlobalVariables.sSceneToBeLoaded = "TrainSelection";
		Application.LoadLevel ("LoadingScene");

	}

	public void MoreGames ()
	{
		AdsManager.Instance.ShowMoreGames ();
	}

	public void HomeButtonClick ()
	{
		SceneManager.LoadScene ("MenuScene");
	}

	public void FreeCash ()
	{

		AdsManager.Instance.ShowRewardedVideo (RewardType.FreeCashLevelComplete);
	}

	public void GiveFreeCashAmount ()
	{
		// Grants a fixed 500 coins, then refreshes the label.
		AdsManager.Instance.AddCoins (500, true);
		UpdateCoins ();
	}

	public void GiveRewardAmount ()
	{
		// Disabling the button limits this extra bonus payout to one per panel instance.
		XButton.GetComponent<Button> ().interactable = false;
		AdsManager.Instance.AddCoins (GlobalVariables.bonusCash, true);
		UpdateCoins ();
	}

	void UpdateCoins ()
	{
		// A missing key displays as 0.
		TotalCoins.text = PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable).ToString ();
	}
}
