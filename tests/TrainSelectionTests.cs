/*
 * Exercises the train selection screen through its handler's button-name dispatch and public
 * methods, checking saved unlock state, coin totals, shown train texts and popups. Unlock state
 * lives in preferences in two forms: a ten-character string with one 0 or 1 per train, and a
 * per-train int flag keyed from TrainUnlockSystem. The tests check that buying, videos, sharing
 * and store purchases keep both forms in step with the unlocked-train count. A test sets the
 * selected index in GlobalVariables before Open so that the screen starts on a given train.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TrainSelectionTests : GameTest
{
	/// <summary>
	/// Same pattern as the menu tests: one dispatch by button name, then a default wait of one
	/// second.
	/// </summary>
	static void Click (string button, float wait = 1)
	{
		TrainSelectionHandler.Instance.OnButtonClick (button);
		Wait (wait);
	}

	/// <summary>
	/// One character per train, '1' when unlocked, so character i belongs to train index i.
	/// </summary>
	static string Unlocked {
		get { return PlayerPrefs.GetString (GlobalVariables.sTrainsUnlockedString); }
	}

	/// <summary>
	/// The separate int flag for train index, which becomes 1 once that train is unlocked.
	/// </summary>
	static int Flag (int index)
	{
		return PlayerPrefs.GetInt (GlobalVariables.TrainUnlockSystem [index]);
	}

	/// <summary>
	/// A train counts as playable when the Play button's image is enabled.
	/// </summary>
	static bool Playable {
		get { return Obj ("Play").GetComponent<Image> ().enabled; }
	}

	[Fact]
	public void OpeningShowsTheFirstTrainCoinsCameraPanelAndThenTheDiscount ()
	{
		// With 700 coins saved, opening sets train 0's flag to 1 and shows 700. The discount popup
		// is still hidden at half a second and appears by 1.5 seconds.
		PlayerPrefs.SetInt (GlobalVariables.sTotalCoinsAvaliable, 700);
		Open ("TrainSelection", 0.5f);
		Assert.Equal (1, Flag (0));
		Assert.Equal ("700", Text ("Coins"));
		Assert.Equal ("Royal Chugger", Text ("TrainName"));
		Assert.True (Obj ("TrainSelectionUI").activeSelf);
		Assert.False (Obj ("ShopCanvas").activeSelf);
		Assert.False (Obj ("DiscountPopup").activeSelf);
		Wait (1);
		Assert.True (Obj ("DiscountPopup").activeSelf);
		Assert.Equal (-10, Obj ("Main Camera").transform.position.z, 3);
		Assert.Equal (eMENU_STATE.TrainSelection, GlobalVariables.mMenuState);
	}

	[Fact]
	public void EveryTrainUnlockedHidesUnlockAllAndTheDiscount ()
	{
		// With the count at 10 and every flag set, the screen should rebuild the unlock string as
		// all ones and hide both the unlock-all offer and the discount popup.
		PlayerPrefs.SetInt (GlobalVariables.sTotalTrainsUnlocked, 10);
		foreach (string key in GlobalVariables.TrainUnlockSystem)
			PlayerPrefs.SetInt (key, 1);
		Open ("TrainSelection", 1.5f);
		Assert.Equal ("1111111111", Unlocked);
		Assert.False (Obj ("UnlockAllTrains").activeSelf);
		Assert.False (Obj ("DiscountPopup").activeSelf);
	}

	[Fact]
	public void NextAndPrevShowEachTrainsTextsAndButtons ()
	{
		Open ("TrainSelection", 1.5f);
		// Each Next refreshes every label. Train 1 offers sharing and cannot be played, while
		// train 2 offers buying and videos, with its cost shown with a thousands separator.
		Click ("Next");
		Assert.Equal ("Speedy Blaze STEAM 1970MM 820KW", Text ("TrainName") + " " + Text ("TrainType") + " " + Text ("TrainGauge") + " " + Text ("TrainPower"));
		Assert.True (Obj ("ShareToUnlock").activeSelf);
		Assert.False (Obj ("Buy").activeSelf);
		Assert.False (Playable);
		Click ("Next");
		Assert.Equal ("Bullet Breeze", Text ("TrainName"));
		Assert.True (Obj ("Buy").activeSelf);
		Assert.Equal ("25,000", Text ("TrainCost"));
		Assert.Equal ("Watch 2 Videos to Unlock", Text ("VideoText"));
		Assert.False (Obj ("ShareToUnlock").activeSelf);
		Click ("Prev");
		Click ("Prev");
		Assert.Equal ("Royal Chugger", Text ("TrainName"));
		Assert.True (Playable);
		Assert.False (Obj ("Buy").activeSelf);
	}

	[Fact]
	public void NextAndPrevStayWithinTheTrains ()
	{
		Open ("TrainSelection", 1.5f);
		// Prev at train 0 and Next at train 9 both leave the index unchanged. The state is set to
		// TrainSelection so that the click is handled as on this screen.
		Click ("Prev");
		Assert.Equal (0, GlobalVariables.i_CurrentTrainSelected);
		GlobalVariables.i_CurrentTrainSelected = 9;
		GlobalVariables.mMenuState = eMENU_STATE.TrainSelection;
		Click ("Next");
		Assert.Equal (9, GlobalVariables.i_CurrentTrainSelected);
	}

	[Fact]
	public void BuyingATrainSpendsCoinsAndUnlocksItOrOpensTheShop ()
	{
		// Starting with 30000 coins at train 2, which costs 25000, leaves 5000. The string becomes
		// 1010000000, the count becomes 1 (train 0 is not counted), and only flag 2 changes. Train
		// 3 costs 30000, more than the 5000 left, so Buy opens the shop instead.
		PlayerPrefs.SetInt (GlobalVariables.sTotalCoinsAvaliable, 30000);
		GlobalVariables.i_CurrentTrainSelected = 2;
		Open ("TrainSelection", 1.5f);
		Click ("Buy");
		Assert.Equal (5000, Coins);
		Assert.Equal ("5000", Text ("Coins"));
		Assert.Equal ("1010000000", Unlocked);
		Assert.Equal (1, PlayerPrefs.GetInt (GlobalVariables.sTotalTrainsUnlocked));
		Assert.Equal (0, Flag (1));
		Assert.Equal (1, Flag (2));
		Assert.False (Obj ("Buy").activeSelf);
		Assert.True (Playable);
		Click ("Next");
		Click ("Buy");
		Assert.Equal (0, Flag (3));
		Assert.True (Obj ("ShopCanvas").activeSelf);
	}

	/// <summary>
	/// Each row gives the train index, its price and its achievement id. Starting with exactly the
	/// price shows that equal coins are enough, leaving 0.
	/// </summary>
	[Theory]
	[InlineData (3, 30000, 5)]
	[InlineData (5, 75000, 6)]
	[InlineData (6, 100000, 8)]
	[InlineData (8, 150000, 9)]
	public void BuyingWithExactlyThePriceReportsThatTrainsAchievement (int index, int price, int achievement)
	{
		PlayerPrefs.SetInt (GlobalVariables.sTotalCoinsAvaliable, price);
		GlobalVariables.i_CurrentTrainSelected = index;
		Open ("TrainSelection", 1.5f);
		Click ("Buy");
		Assert.Equal (0, Coins);
		Assert.Equal ('1', Unlocked [index]);
		Assert.Contains ("[services] achievement reported: " + achievement, Output);
	}

	[Fact]
	public void UnlockingCountsATrainOnceAndNeverPastTheTrainCount ()
	{
		Open ("TrainSelection", 1.5f);
		// OnUnlockTrain takes a 1-based number, so 4 sets character 3 of the string. Calling it
		// twice counts the train once, and when the count is already 10 a further unlock leaves it
		// at 10.
		TrainSelectionHandler.Instance.OnUnlockTrain (4);
		TrainSelectionHandler.Instance.OnUnlockTrain (4);
		Assert.Equal ("1001000000", Unlocked);
		Assert.Equal (1, PlayerPrefs.GetInt (GlobalVariables.sTotalTrainsUnlocked));
		PlayerPrefs.SetInt (GlobalVariables.sTotalTrainsUnlocked, 10);
		TrainSelectionHandler.Instance.OnUnlockTrain (5);
		Assert.Equal (10, PlayerPrefs.GetInt (GlobalVariables.sTotalTrainsUnlocked));
	}

	[Fact]
	public void WatchingTheNeededVideosUnlocksTheTrain ()
	{
		GlobalVariables.i_CurrentTrainSelected = 2;
		Open ("TrainSelection", 1.5f);
		// Train 2 needs two videos. The first call lowers the remaining count to 1, and the second
		// sets the flag, hides the video button and enables Play.
		TrainSelectionHandler.Instance.SelectToWatchVideo ();
		Assert.Equal ("Watch 1 Videos to Unlock", Text ("VideoText"));
		Assert.Equal (0, Flag (2));
		TrainSelectionHandler.Instance.SelectToWatchVideo ();
		Assert.Equal (1, Flag (2));
		Assert.False (Obj ("VideoButton").activeSelf);
		Assert.True (Playable);
	}

	[Fact]
	public void SharingUnlocksTheSecondTrainTwoSecondsLater ()
	{
		GlobalVariables.i_CurrentTrainSelected = 1;
		Open ("TrainSelection", 1.5f);
		// The share URL is logged at once, but the flag is still 0 one second after the click. It
		// is 1 after 1.1 seconds more, when achievement 2 is also reported and the train's texts
		// are refreshed.
		Click ("ShareToUnlock");
		Assert.Contains ("[url] https://www.facebook.com/sharer/sharer.php?u=", Output);
		Assert.Equal (0, Flag (1));
		Wait (1.1f);
		Assert.Equal (1, Flag (1));
		Assert.Contains ("[services] achievement reported: 2", Output);
		Assert.Equal ("Speedy Blaze", Text ("TrainName"));
		Assert.False (Obj ("ShareToUnlock").activeSelf);
		Assert.True (Playable);
	}

	[Fact]
	public void FreeCashPaysFiveHundredAndHidesTheButtonForADay ()
	{
		Open ("TrainSelection", 1.5f);
		// Free cash adds 500 and hides its button. After a reload, a saved time 23 hours back
		// keeps the button hidden and 25 hours back shows it again. The time is stored with
		// DateTime.ToString in the current culture.
		Click ("freeCash", 0);
		Assert.Equal (500, Coins);
		Assert.Equal ("500", Text ("Coins"));
		Assert.False (Obj ("FreeCashButton").activeSelf);
		foreach (int hours in new[] { 23, 25 }) {
			PlayerPrefs.SetString ("FreeCashAddedTime", DateTime.Now.AddHours (-hours).ToString ());
			SceneManager.LoadScene ("TrainSelection");
			Wait (0.1f);
			Assert.Equal (hours > 24, Obj ("FreeCashButton").activeSelf);
		}
	}

	[Fact]
	public void ShopBuysCoinPacksOnlyWhenPaidAndClosesWithCoinsRefreshed ()
	{
		Open ("TrainSelection", 1.5f);
		// The shop hides the train UI and switches to the Store state. Six unpaid buys grant
		// nothing, while a paid Buy2 grants 50000.
		Click ("Shop");
		Assert.Equal (eMENU_STATE.Store, GlobalVariables.mMenuState);
		Assert.False (Obj ("TrainSelectionUI").activeSelf);
		Assert.True (Obj ("Buy6").activeSelf);
		Click ("NextStore", 0);
		Assert.True (Obj ("PrevStore").activeSelf && !Obj ("NextStore").activeSelf);
		Click ("PrevStore", 0);
		Assert.True (Obj ("NextStore").activeSelf && !Obj ("PrevStore").activeSelf);
		for (int i = 1; i <= 6; i++)
			Click ("Buy" + i, 0);
		foreach (string id in Purchaser.Instance.productIds)
			Assert.Equal (1, Count ("[store] purchase " + id + ": not paid"));
		Assert.Equal (0, Coins);
		Pay ();
		Click ("Buy2", 0);
		Assert.Equal (50000, Coins);
		// The saved total is changed directly before Close, so the label showing 50100 proves that
		// Close rereads the saved coins.
		PlayerPrefs.SetInt (GlobalVariables.sTotalCoinsAvaliable, 50100);
		Click ("Close");
		Assert.Equal ("50100", Text ("Coins"));
		Assert.True (Obj ("TrainSelectionUI").activeSelf);
		Assert.Equal (eMENU_STATE.TrainSelection, GlobalVariables.mMenuState);
	}

	[Fact]
	public void UnlockAllTrainsWhenPaidUnlocksEveryTrainAndReportsAchievementTen ()
	{
		GlobalVariables.i_CurrentTrainSelected = 4;
		Open ("TrainSelection", 1.5f);
		// Unpaid, unlock-all only logs the attempt, and train 4 keeps its Buy button. Paid, every
		// train becomes unlocked in the string and in AllTrainsUnlocked, and achievement 10 is
		// reported.
		Click ("UnlockAllTrains", 0);
		Assert.Contains ("[store] purchase unlock_all_trains: not paid", Output);
		Assert.True (Obj ("Buy").activeSelf);
		Pay ();
		Click ("UnlockAllTrains", 0);
		Assert.True (GlobalVariables.AllTrainsUnlocked ());
		Assert.Equal ("1111111111", Unlocked);
		Assert.False (Obj ("Buy").activeSelf);
		Assert.True (Playable);
		Assert.Contains ("[services] achievement reported: 10", Output);
	}

	[Fact]
	public void UnlockPopupAndDiscountPopupAskForAllTrains ()
	{
		Open ("TrainSelection", 1.5f);
		// The discount popup's Buy and the unlock-all button, pressed under the unlock-popup
		// state, request the same product, which gives two unpaid lines.
		DiscountPopup.Instance.Buy ();
		GlobalVariables.mMenuState = eMENU_STATE.UnlockTrainsPopUp;
		Click ("UnlockAllTrains", 0);
		Assert.Equal (2, Count ("[store] purchase unlock_all_trains: not paid"));
		DiscountPopup.Instance.Close ();
		Assert.False (Obj ("DiscountPopup").activeSelf);
	}

	[Fact]
	public void AllTrainsBoughtFromTheMenuShowUnlockedOnTheTrainScreen ()
	{
		Open ("MenuScene", 4);
		Pay ();
		// Product index 5 bought on the menu scene is unlock-all. Its result must persist in
		// preferences so that the train screen, loaded afterwards, shows every train unlocked.
		Purchaser.Instance.BuyProductID (5);
		SceneManager.LoadScene ("TrainSelection");
		Wait (1.5f);
		Assert.Equal ("1111111111", Unlocked);
		Assert.False (Obj ("UnlockAllTrains").activeSelf);
		Assert.Contains ("[services] achievement reported: 10", Output);
	}

	[Fact]
	public void ClosingTheSharePopupBringsTheUnlockPopupBack ()
	{
		Open ("TrainSelection", 1.5f);
		// closeShare behaves the same from the plain screen state and from the share popup state:
		// it hides the share popup, reopens the unlock popup and sets the TrainSelection state.
		foreach (eMENU_STATE state in new[] { eMENU_STATE.TrainSelection, eMENU_STATE.Sharepop }) {
			GlobalVariables.mMenuState = state;
			Obj ("SharePopUp").SetActive (true);
			Obj ("UnlockPopUp").SetActive (false);
			Click ("closeShare", 0);
			Assert.False (Obj ("SharePopUp").activeSelf);
			Assert.True (Obj ("UnlockPopUp").activeSelf);
			Assert.Equal (eMENU_STATE.TrainSelection, GlobalVariables.mMenuState);
		}
		Obj ("SharePopUp").SetActive (true);
		PlayerPrefs.SetInt (GlobalVariables.sTotalCoinsAvaliable, 800);
		// Closes the share popup and refreshes the coin label from the saved total of 800.
		TrainSelectionHandler.Instance.SetCoinAndClose ();
		Assert.False (Obj ("SharePopUp").activeSelf);
		Assert.Equal ("800", Text ("Coins"));
	}

	[Fact]
	public void PlayLoadsTheLevelOnlyForAnUnlockedTrainAndBackGoesToTheMenu ()
	{
		Open ("TrainSelection", 1.5f);
		// Train 1 is locked, so Play stays on this scene.
		Click ("Next");
		Click ("Play");
		Assert.Equal ("TrainSelection", Scene);
		// Train 3 marked in the unlock string without its own flag counts as unlocked.
		PlayerPrefs.SetString (GlobalVariables.sTrainsUnlockedString, "1010000000");
		Click ("Next");
		Assert.True (Playable);
		// Two Prevs return to train 0, whose Play goes through LoadingScene to the level scene.
		// After reloading, Back returns to the menu.
		Click ("Prev");
		Click ("Prev");
		Click ("Play", 0.2f);
		Assert.Contains ("[scene] LoadingScene loaded", Output);
		Assert.Equal ("GreenIland_theme", Scene);
		SceneManager.LoadScene ("TrainSelection");
		Wait (1.5f);
		Click ("Back");
		Assert.Equal ("MenuScene", Scene);
	}
}
