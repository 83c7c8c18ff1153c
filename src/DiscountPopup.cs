using UnityEngine;

/// <summary>Train scene: offers every train at once. Hidden until Open.</summary>
public class DiscountPopup : MonoBehaviour
{
	public static DiscountPopup Instance;

	void Awake ()
	{
		Instance = this;
		gameObject.SetActive (false);
	}

	public void Open ()
	{
		gameObject.SetActive (true);
	}

	public void Buy ()
	{
		Purchaser.Instance.BuyProductID (5);
	}

	public void Close ()
	{
		gameObject.SetActive (false);
	}
}
