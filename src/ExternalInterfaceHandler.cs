using UnityEngine;

public enum eBUTTON_CALL_STATE { Signin, Signout, Achievemnets, LeaderBoard, Exit, RemoveAds, Restore, PromoCode, UnlockAllVehicles }

public enum eACHIEVEMENTS_STATE { None }

public enum eADS_STATE { None }

/// <summary>
/// Kept across scenes. Carries out the platform calls that the pages ask for and reports
/// "Success" or "Failure" to the caller's callback, which may be null.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
	public delegate void ExternalInterfaceCallBack (eBUTTON_CALL_STATE state, string status);

	public static ExternalInterfaceHandler Instance;

	public string RedeemUrl = "https://play.google.com/redeem";
	// The Purchaser product behind each priced buy button: 0 remove ads, 1 the largest coin pack,
	// 2 unlock all trains.
	int[] buyButtonProducts = { 4, 3, 5 };

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void OnExternalCallFromGame (eBUTTON_CALL_STATE state, string data, ExternalInterfaceCallBack callBack, eACHIEVEMENTS_STATE achievement, eADS_STATE ads)
	{
		switch (state) {
		case eBUTTON_CALL_STATE.RemoveAds:
			Purchaser.Instance.BuyProductID (4, paid => Report (callBack, state, paid));
			return;
		case eBUTTON_CALL_STATE.UnlockAllVehicles:
			Purchaser.Instance.BuyProductID (5, paid => Report (callBack, state, paid));
			return;
		case eBUTTON_CALL_STATE.Exit:
			Application.Quit ();
			break;
		case eBUTTON_CALL_STATE.PromoCode:
			Application.OpenURL (RedeemUrl);
			break;
		}
		Report (callBack, state, true);
	}

	static void Report (ExternalInterfaceCallBack callBack, eBUTTON_CALL_STATE state, bool success)
	{
		if (callBack != null)
			callBack (state, success ? "Success" : "Failure");
	}

	public string getStringForBuyButtons (int index)
	{
		return Purchaser.Instance.prices [buyButtonProducts [index]];
	}
}
