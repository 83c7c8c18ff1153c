using System;
using UnityEngine;

/// <summary>
/// Kept across scenes. Buys products through the app store and grants them once paid:
/// 0-3 coin packs, 4 removes ads, 5 unlocks every train.
/// </summary>
public class Purchaser : MonoBehaviour
{
	public static Purchaser Instance;

	public string[] productIds = { "coins_pack_1", "coins_pack_2", "coins_pack_3", "coins_pack_4", "remove_ads", "unlock_all_trains" };
	public string[] prices = { "$0.99", "$1.99", "$4.99", "$9.99", "$1.99", "$2.99" };
	public int[] coinPacks = { 10000, 50000, 125000, 300000 };

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void BuyProductID (int index, Action<bool> onResult = null)
	{
		AppStore.Purchase (productIds [index], paid => {
			if (paid)
				Grant (index);
			if (onResult != null)
				onResult (paid);
		});
	}

	void Grant (int index)
	{
		if (index < coinPacks.Length) {
			AdsManager.Instance.AddCoins (coinPacks [index], false);
			if (TrainSelectionHandler.Instance)
				TrainSelectionHandler.Instance.UpdateCoins ();
		} else if (index == 4) {
			PlayerPrefs.SetString ("NoAdsPurchase", "Success");
			if (MenuPageHandler.Instance)
				MenuPageHandler.Instance._NoAdsBtn.enabled = false;
		} else if (TrainSelectionHandler.Instance) {
			TrainSelectionHandler.Instance.UnlockAllTrains ();
		} else {
			// The train screen syncs its unlock string from this count when it next opens.
			foreach (string key in GlobalVariables.TrainUnlockSystem)
				PlayerPrefs.SetInt (key, 1);
			PlayerPrefs.SetInt (GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
		}
	}
}
