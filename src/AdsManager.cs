using System;
using UnityEngine;

public enum RewardType { XRward, FreeCashLevelComplete, TrainUnlock, FreeCashTrainSelection }

public enum ReachedPage { Menu, LevelComplete }

/// <summary>
/// Kept across scenes. Shows the ad network's interstitials until ads are bought off, hands the
/// rewards of watched videos on to the open screen, and holds the share and rate settings.
/// </summary>
public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;

	public float levelCompleteAdDelay = 2f;
	public string TwitterUrl = "https://play.google.com/store/apps/details?id=com.example.trains";
	public string whatsappUrl = "https://play.google.com/store/apps/details?id=com.example.trains";
	public string MoreGamesUrl = "https://play.google.com/store/apps/developer?id=Example+Games";
	// Completed-level counts at which LevelCompletePage.NextClick asks for a rating or a share.
	public int[] rateLevels = { 2, 6, 12 };
	public int[] shareLevels = { 4, 9 };
	// 1 opens the discount popup on the train screen while a train is locked.
	public int DiscountShowNo = 1;

	ReachedPage delayedPage;
	int delayedAdNo;

	public bool IsRated {
		get { return PlayerPrefs.GetInt ("IsRated") == 1; }
		set { PlayerPrefs.SetInt ("IsRated", value ? 1 : 0); }
	}

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void AddCoins (int coins, bool rewarded)
	{
		PlayerPrefs.SetInt (GlobalVariables.sTotalCoinsAvaliable, PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable) + coins);
		Debug.Log ("Coins +" + coins + (rewarded ? " (reward)" : ""));
	}

	public void SetStatus (ReachedPage page, int adNo)
	{
		if (PlayerPrefs.GetString ("NoAdsPurchase") == "Success")
			return;
		AdNetwork.ShowInterstitial (page + " " + adNo);
	}

	public void SetStatusWithDelay (ReachedPage page, float delay, int adNo)
	{
		delayedPage = page;
		delayedAdNo = adNo;
		Invoke ("ShowDelayedAd", delay);
	}

	void ShowDelayedAd ()
	{
		SetStatus (delayedPage, delayedAdNo);
	}

	public void ShowMoreGames ()
	{
		Application.OpenURL (MoreGamesUrl);
	}

	public void ShowRewardedVideo (RewardType reward)
	{
		AdNetwork.ShowRewardedVideo (reward.ToString (), watched => {
			if (watched)
				GiveReward (reward);
		});
	}

	void GiveReward (RewardType reward)
	{
		switch (reward) {
		case RewardType.XRward:
			LevelCompletePage.Instance.GiveRewardAmount ();
			break;
		case RewardType.FreeCashLevelComplete:
			LevelCompletePage.Instance.GiveFreeCashAmount ();
			break;
		case RewardType.TrainUnlock:
			TrainSelectionHandler.Instance.checkVideoUnlockButtons ();
			break;
		case RewardType.FreeCashTrainSelection:
			TrainSelectionHandler.Instance.GiveMoneyForRewardVideo ();
			// SetFreeCashProperties hides the button for 24 hours from this time.
			PlayerPrefs.SetString ("FreeCashAddedTime", DateTime.Now.ToString ());
			TrainSelectionHandler.Instance.SetFreeCashProperties ();
			break;
		}
	}
}
