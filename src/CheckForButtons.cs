using UnityEngine;

/// <summary>On the menu's store page: hides the buy buttons of what is already owned.</summary>
public class CheckForButtons : MonoBehaviour
{
	public GameObject _RemoveAdsButton;
	public GameObject _UnlockAllTrainsButton;

	public void CheckButton ()
	{
		_RemoveAdsButton.SetActive (PlayerPrefs.GetString ("NoAdsPurchase") != "Success");
		_UnlockAllTrainsButton.SetActive (!GlobalVariables.AllTrainsUnlocked ());
	}
}
