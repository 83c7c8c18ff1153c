/*
 * Checks the level-complete page in the GreenIland_theme scene: what opening it pays, stores,
 * reports and plays, and where Next leads for a given rate-and-share count. It also covers the
 * retry, home, reward and link buttons, which level is shown, how the explosion effect is cleaned
 * up, and the GameThrive alias. Most tests open the scene and let three 1/30 s frames run so that
 * Start has been called. They then call the page's public methods directly, as a button click
 * would.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelCompleteTests : GameTest
{
	static LevelCompletePage OpenPage ()
	{
		// 0.1 s gives three frames, enough for Start to have run, so LevelCompletePage.Instance is
		// set before Open is called.
		Open ("GreenIland_theme", 0.1f);
		LevelCompletePage.Instance.Open ();
		return LevelCompletePage.Instance;
	}

	[Fact]
	public void OpenPaysTheBonusCountsPostsTheScoreStoresTheNextLevelAndCountsUp ()
	{
		int bonus = GlobalVariables.bonusCash;
		PlayerPrefs.SetInt (GlobalVariables.sTotalCoinsAvaliable, 500);
		PlayerPrefs.SetInt (GlobalVariables.sSoundsString, 1);
		Open ("GreenIland_theme", 0.1f);
		// Starting the background source lets the test show that Open stops it and plays the
		// level-complete sound instead.
		SoundController.Instance._BGSource.Play ();
		LevelCompletePage.Instance.Open ();
		// Starting from 500 coins, the first completion adds exactly bonusCash, moves the
		// rate-and-share count and the stored level from 0 to 1, and reports a score of 1000.
		Assert.Equal (500 + bonus, Coins);
		Assert.Equal (1, PlayerPrefs.GetInt (GlobalVariables.CountForRateAndShare));
		Assert.Contains ("[services] score reported: 1000", Output);
		Assert.Equal (1, PlayerPrefs.GetInt (GlobalVariables.LevelSequence));
		Assert.False (SoundController.Instance._BGSource.isPlaying);
		Assert.True (SoundController.Instance._LevelCompleteSource.isPlaying);
		// The interstitial is not shown at once; it appears within the next 5.5 s of frames.
		Assert.DoesNotContain ("[ads] interstitial shown: LevelComplete 0", Output);
		Wait (5.5f);
		Assert.Contains ("[ads] interstitial shown: LevelComplete 0", Output);
		// Damage text is a value from 80 to 99 followed by " %", and the cash lines show the bonus
		// and the new total.
		Assert.Matches ("^[89][0-9] %$", Text ("Damage"));
		Assert.Equal (bonus.ToString (), Text ("DamageCash"));
		Assert.Equal ((500 + bonus).ToString (), Text ("TotalCash"));
		LevelCompletePage.Instance.Open ();
		// A second completion reports 2000, so the reported score grows with each completion.
		Assert.Contains ("[services] score reported: 2000", Output);
	}

	[Fact]
	public void AchievementsUnlockAfterTheThirdSixthEleventhAndTwentyFirstCompletion ()
	{
		Open ("GreenIland_theme", 0.1f);
		int[] completions = { 3, 6, 11, 21 }, achievements = { 1, 3, 4, 7 };
		for (int i = 0; i < completions.Length; i++) {
			// Each preset sits two below its target completion. The first Open leaves the
			// achievement unreported and the second reports it; for example, 1 needs a preset of 1
			// and two opens to reach the third completion.
			PlayerPrefs.SetInt (GlobalVariables.LevelIncrement, completions [i] - 2);
			LevelCompletePage.Instance.Open ();
			Assert.DoesNotContain ("[services] achievement reported: " + achievements [i], Output);
			LevelCompletePage.Instance.Open ();
			Assert.Contains ("[services] achievement reported: " + achievements [i], Output);
		}
	}

	[Fact]
	public void LevelSequenceWrapsAfterTheLastLevel ()
	{
		// A preset of 3 plus two opens ends at 0, so the index wraps after the fifth level (Level1
		// to Level5).
		PlayerPrefs.SetInt (GlobalVariables.LevelSequence, 3);
		OpenPage ().Open ();
		Assert.Equal (0, PlayerPrefs.GetInt (GlobalVariables.LevelSequence));
	}

	[Fact]
	public void NextOnAnOrdinaryLevelLoadsTrainSelection ()
	{
		OpenPage ().NextClick ();
		Wait (0.1f);
		Assert.Equal ("TrainSelection", Scene);
	}

	[Fact]
	public void RateLevelOpensTheRatePageUnlessRatedAndRatingGoesOn ()
	{
		// A preset count of 1 makes Next show the rate page and stay in the level. Rating then
		// marks the game rated, opens the store link and goes on to TrainSelection, and later a
		// count of 5 goes straight there.
		PlayerPrefs.SetInt (GlobalVariables.CountForRateAndShare, 1);
		OpenPage ().NextClick ();
		Assert.True (Obj ("RatePage").activeSelf);
		Assert.Equal ("GreenIland_theme", Scene);
		RatePage.Instance.Rate ();
		Assert.True (AdsManager.Instance.IsRated);
		Assert.Contains ("[url] " + RatePage.Instance.StoreUrl, Output);
		Wait (0.1f);
		Assert.Equal ("TrainSelection", Scene);
		PlayerPrefs.SetInt (GlobalVariables.CountForRateAndShare, 5);
		SceneManager.LoadScene ("GreenIland_theme");
		Wait (0.1f);
		LevelCompletePage.Instance.Open ();
		LevelCompletePage.Instance.NextClick ();
		Wait (0.1f);
		Assert.Equal ("TrainSelection", Scene);
	}

	[Fact]
	public void ShareLevelOpensTheSharePageAndSharingGoesOn ()
	{
		// With a preset count of 3, Next shows the share page instead, and sharing opens the
		// Facebook link before going on.
		PlayerPrefs.SetInt (GlobalVariables.CountForRateAndShare, 3);
		OpenPage ().NextClick ();
		Assert.True (Obj ("SharePage").activeSelf);
		SharePage.Instance.Share ();
		Assert.Contains ("[url] https://www.facebook.com/sharer/sharer.php?u=", Output);
		Wait (0.1f);
		Assert.Equal ("TrainSelection", Scene);
	}

	[Fact]
	public void RetryReloadsTheLevelHomeLoadsTheMenuAndCloseHides ()
	{
		LevelCompletePage page = OpenPage ();
		page.Close ();
		Assert.False (page.gameObject.activeSelf);
		// LoadSameLevel is cleared first so the assertion proves Retry set it. The count of 2 is
		// the test's own load plus the retry's reload.
		GlobalVariables.LoadSameLevel = false;
		page.Retry ();
		Assert.True (GlobalVariables.LoadSameLevel);
		Assert.Equal (2, Count ("[scene] GreenIland_theme loaded"));
		Wait (0.1f);
		LevelCompletePage.Instance.HomeButtonClick ();
		Assert.Equal ("MenuScene", Scene);
	}

	[Fact]
	public void XRewardPaysTheBonusAgainOnceAndFreeCashPaysFiveHundred ()
	{
		int bonus = GlobalVariables.bonusCash;
		LevelCompletePage page = OpenPage ();
		// OpenPage paid the bonus once from 0 coins, and XReward pays it again, giving 2 ×
		// bonusCash. The button is then made non-interactive so the reward cannot be taken twice,
		// while FreeCash adds a flat 500.
		page.XReward ();
		Assert.Equal (2 * bonus, Coins);
		Assert.Equal ((2 * bonus).ToString (), Text ("TotalCoins"));
		Assert.False (page.XButton.GetComponent<Button> ().interactable);
		page.FreeCash ();
		Assert.Equal (2 * bonus + 500, Coins);
	}

	[Fact]
	public void ShareButtonsAndMoreGamesOpenTheirLinks ()
	{
		LevelCompletePage page = OpenPage ();
		page.TwitterButton ();
		page.WhatsappButton ();
		page.ShareClicked ();
		page.MoreGames ();
		// The shared link is percent-escaped, and productName "Train Game" becomes Train%20Game in
		// the Twitter and WhatsApp texts.
		string link = Uri.EscapeDataString (AdsManager.Instance.TwitterUrl);
		Assert.Contains ("[url] https://twitter.com/intent/tweet?text=Train%20Game&url=" + link, Output);
		Assert.Contains ("[url] whatsapp://send?text=Train%20Game%20" + link, Output);
		Assert.Contains ("[url] https://www.facebook.com/sharer/sharer.php?u=" + link, Output);
		Assert.Contains ("[url] " + AdsManager.Instance.MoreGamesUrl, Output);
	}

	[Fact]
	public void LevelSceneShowsOnlyTheStoredLevel ()
	{
		PlayerPrefs.SetInt (GlobalVariables.LevelSequence, 3);
		Open ("GreenIland_theme", 0.1f);
		// With stored level 3, only index 3 (Level4) is active among Level1 to Level5.
		for (int i = 0; i < 5; i++)
			Assert.Equal (i == 3, Obj ("Level" + (i + 1)).activeSelf);
	}

	[Fact]
	public void EffectIsDestroyedOrOnlyDeactivatedOnceItsParticlesDie ()
	{
		// The effect still exists after the first second and has been destroyed by the end of the
		// next.
		Open ("GreenIland_theme", 1);
		GameObject effect = Obj ("ExplosionEffect");
		Assert.True (effect);
		Wait (1);
		Assert.False (effect);
		GameObject pooled = new GameObject ("Pooled");
		// With OnlyDeactivate set, the object outlives its 1.6 s wait and is only made inactive,
		// so it can be reused.
		pooled.AddComponent<CFX_AutoDestructShuriken> ().OnlyDeactivate = true;
		Wait (1.6f);
		Assert.True (pooled);
		Assert.False (pooled.activeSelf);
	}

	[Fact]
	public void GameThriveIsTheObsoleteOldNameOfOneSignal ()
	{
#pragma warning disable CS0618
		Assert.IsAssignableFrom<OneSignal> (new GameThrive ());
		Assert.NotNull (typeof (GameThrive).GetCustomAttribute<ObsoleteAttribute> ());
#pragma warning restore CS0618
	}
}
