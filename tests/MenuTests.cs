/*
 * Drives the main menu scene through the menu handler's single button-name dispatch. It checks the
 * page canvases, button sprites, label texts, saved preferences, the shared menu state, and the
 * lines written to the captured output log. Each test opens the scene with a settle time, sends
 * clicks by name and then waits, so that transitions have run before anything is asserted.
 * Preferences set before Open serve as the saved state the scene starts from. Store, services and
 * URL calls are checked only through the log lines they leave.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Every click goes through the one OnButtonClick entry point, keyed by button name, and then
	/// advances time by wait seconds. A wait of 0 is used where the next assertion only reads the
	/// log or a flag.
	/// </summary>
	static void Click (string button, float wait = 1.5f)
	{
		MenuPageHandler.Instance.OnButtonClick (button);
		Wait (wait);
	}

	/// <summary>
	/// Reports whether the named object's component of type T is enabled. The menu tests check page
	/// and button visibility through this flag rather than through activeSelf.
	/// </summary>
	static bool Enabled<T> (string name) where T : Behaviour
	{
		return Obj (name).GetComponent<T> ().enabled;
	}

	[Fact]
	public void OpeningHidesStoreAndBoughtNoAdsShowsSoundAndSignInThenTakesClicks ()
	{
		// A saved purchase result of Success stands for an earlier no-ads purchase, so the scene
		// should start with the no-ads button's image disabled.
		PlayerPrefs.SetString ("NoAdsPurchase", "Success");
		PlayerPrefs.SetInt (GlobalVariables.sSoundsString, 1);
		Open ("MenuScene", 1);
		Assert.False (Enabled<Canvas> ("StorePage"));
		Assert.False (Enabled<Image> ("NoAdsButton"));
		Assert.Equal ("SoundOn", Obj ("SoundButton").GetComponent<Image> ().sprite.name);
		Assert.Equal ("Sign in", Text ("SignInText"));
		// One second after Open, the menu is still in its opening animation state. Signing in and
		// then waiting three more seconds both flips the label and lets the state reach Menu.
		Assert.Equal (eMENU_STATE.InititalAniamtion, GlobalVariables.mMenuState);
		PlayGameServicesHandler.Instance.AuthenticateOrLogin (SignInEvent.None);
		Wait (3);
		Assert.Equal ("Sign out", Text ("SignInText"));
		Assert.Equal (eMENU_STATE.Menu, GlobalVariables.mMenuState);
	}

	[Fact]
	public void PlayLoadsTrainSelectionThroughLoadingScene ()
	{
		Open ("MenuScene", 4);
		Click ("Play");
		Assert.Contains ("[scene] LoadingScene loaded", Output);
		Assert.Equal ("TrainSelection", Scene);
	}

	[Fact]
	public void SettingsSoundsCreditsPromoMoreGamesAndBack ()
	{
		Open ("MenuScene", 4);
		Click ("Settings");
		Assert.Equal (eMENU_STATE.Settings, GlobalVariables.mMenuState);
		Assert.True (Enabled<Canvas> ("SettingsPage"));
		// Opening settings moves the main camera to z = 20, which is compared to 3 decimal places.
		Assert.Equal (20, Obj ("Main Camera").transform.position.z, 3);
		// Sounds toggles the saved flag. Here the first click leaves it at 1 with the on sprite,
		// and the second sets it to 0, mutes the audio listener and swaps in the off sprite.
		Click ("Sounds");
		Assert.Equal (1, PlayerPrefs.GetInt (GlobalVariables.sSoundsString));
		Assert.Equal ("SoundOn", Obj ("SoundButton").GetComponent<Image> ().sprite.name);
		Click ("Sounds");
		Assert.Equal (0, PlayerPrefs.GetInt (GlobalVariables.sSoundsString));
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("SoundOff", Obj ("SoundButton").GetComponent<Image> ().sprite.name);
		// Credits is also a toggle: the first click swaps the settings background for the credits
		// one, and the second hides the credits again.
		Click ("Credits");
		Assert.True (Enabled<Image> ("CreditsBG"));
		Assert.False (Enabled<Image> ("SettingsBG"));
		Click ("Credits");
		Assert.False (Enabled<Image> ("CreditsBG"));
		// Promo and MoreGames are checked only through the URL line each one logs.
		Click ("Promo");
		Assert.Contains ("[url] https://play.google.com/redeem", Output);
		Click ("MoreGames");
		Assert.Contains ("[url] " + AdsManager.Instance.MoreGamesUrl, Output);
		Click ("Menu");
		Assert.Equal (eMENU_STATE.Menu, GlobalVariables.mMenuState);
		Assert.False (Enabled<Canvas> ("SettingsPage"));
	}

	[Fact]
	public void StorePagesBuysEachProductAndCloses ()
	{
		PlayerPrefs.SetString ("NoAdsPurchase", "Success");
		Open ("MenuScene", 4);
		Click ("Store");
		Assert.Equal (eMENU_STATE.Store, GlobalVariables.mMenuState);
		// With the no-ads purchase saved, Buy5 is expected to be hidden while Buy6 still shows.
		Assert.False (Obj ("Buy5").activeSelf);
		Assert.True (Obj ("Buy6").activeSelf);
		Click ("NextStore");
		// NextStore slides the store content one page left, to x = -732, and swaps which arrow is
		// visible.
		Assert.Equal (-732, Obj ("StoreContent").transform.localPosition.x, 3);
		Assert.True (Obj ("PrevStore").activeSelf);
		Assert.False (Obj ("NextStore").activeSelf);
		// Each buy button is clicked with no wait, Buy5 included, since dispatch goes by name.
		// Without Pay, every product id must be logged exactly once as not paid, and no coins are
		// granted.
		for (int i = 1; i <= 6; i++)
			Click ("Buy" + i, 0);
		foreach (string id in Purchaser.Instance.productIds)
			Assert.Equal (1, Count ("[store] purchase " + id + ": not paid"));
		Assert.Equal (0, Coins);
		Click ("Close");
		Assert.Equal (eMENU_STATE.Menu, GlobalVariables.mMenuState);
		Assert.False (Enabled<Canvas> ("StorePage"));
	}

	[Fact]
	public void RemoveAdsAsksTheStoreOncePerClickAndWhenPaidHidesButtonAndAds ()
	{
		Open ("MenuScene", 4);
		// RemoveAds and NoAds both request the remove_ads product, so two unpaid clicks log two
		// attempts and leave the button shown.
		Click ("RemoveAds", 0);
		Click ("NoAds", 0);
		Assert.Equal (2, Count ("[store] purchase remove_ads: not paid"));
		Assert.True (Enabled<Image> ("NoAdsButton"));
		Pay ();
		Click ("RemoveAds", 0);
		Assert.False (Enabled<Image> ("NoAdsButton"));
		Assert.Contains ("Purchase Version Success", Output);
		AdsManager.Instance.SetStatus (ReachedPage.Menu, 0);
		Assert.Equal (1, Count ("[ads] interstitial shown: Menu 0"));
	}

	[Fact]
	public void SignInTogglesAndTheLabelFollows ()
	{
		Open ("MenuScene", 4);
		// SignIn alternates between signing in and signing out, and the label follows IsSignedIn
		// after each click.
		Click ("SignIn", 0);
		Assert.True (PlayGameServicesHandler.Instance.IsSignedIn ());
		Assert.Equal ("Sign out", Text ("SignInText"));
		Click ("SignIn", 0);
		Assert.False (PlayGameServicesHandler.Instance.IsSignedIn ());
		Assert.Equal ("Sign in", Text ("SignInText"));
	}

	[Fact]
	public void LeaderboardAndAchievementsShowWhatWasReported ()
	{
		Open ("MenuScene", 4);
		// The score and the achievements are reported straight to the services handler. The two
		// buttons then log what they show: the best score, and the achievement ids in ascending
		// order (1, 4), even though 4 was unlocked first.
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (3000, null);
		PlayGameServicesHandler.Instance.UnlockAchievement (4);
		PlayGameServicesHandler.Instance.UnlockAchievement (1);
		Click ("Leaderboard", 0);
		Click ("Achievement", 0);
		Assert.Contains ("[services] leaderboard: best score 3000", Output);
		Assert.Contains ("[services] achievements: 1, 4", Output);
	}

	[Fact]
	public void ExitPopupPlayOnReturnsAndExitQuits ()
	{
		Open ("MenuScene", 4);
		// The back button opens the exit popup. PlayOn closes it without asking to quit, and a
		// second back press followed by Exit does ask to quit.
		Click ("UnityBackButton");
		Assert.True (Obj ("ExitPopUp").activeSelf);
		Assert.Equal (eMENU_STATE.ExitPopUp, GlobalVariables.mMenuState);
		Click ("PlayOn");
		Assert.False (Obj ("ExitPopUp").activeSelf);
		Assert.False (Engine.QuitRequested);
		Assert.Equal (eMENU_STATE.Menu, GlobalVariables.mMenuState);
		Click ("UnityBackButton");
		Click ("Exit");
		Assert.True (Engine.QuitRequested);
	}

	[Fact]
	public void SignInLabelFollowsTheLanguageWithArabicLettersJoined ()
	{
		Open ("MenuScene", 1);
		// Language index 2 gives the Spanish labels. changeSigTxt2 sets the sign-out wording, and
		// changeTexturese sets the sign-in wording along with the SignIn sprite.
		languageSetup.CurrentlangIndex = 2;
		MenuPageHandler.Instance.changeSigTxt2 ();
		Assert.Equal ("Cerrar sesión", Text ("SignInText"));
		MenuPageHandler.Instance.changeTexturese ();
		Assert.Equal ("Iniciar sesión", Text ("SignInText"));
		Assert.Equal ("SignIn", Obj ("SignInButton").GetComponent<Image> ().sprite.name);
		languageSetup.CurrentlangIndex = 11;
		MenuPageHandler.Instance.changeSigTxt1 ();
		// "تسجيل الدخول" in presentation forms, reversed for a left-to-right box.
		Assert.Equal ("\uFEDD\uFEEE\uFEA7\uFEAA\uFEDF\uFE8D \uFEDE\uFEF4\uFEA0\uFEB4\uFE97", Text ("SignInText"));
	}
}
