using UnityEngine;

/// <summary>Level scene: asks for a rating. Hidden until Open; rating or closing goes on to the next level.</summary>
public class RatePage : MonoBehaviour
{
	public static RatePage Instance;

	public string StoreUrl = "https://play.google.com/store/apps/details?id=com.example.trains";

	void Awake ()
	{
		Instance = this;
		gameObject.SetActive (false);
	}

	public void Open ()
	{
		gameObject.SetActive (true);
	}

	public void Rate ()
	{
		Application.OpenURL (StoreUrl);
		AdsManager.Instance.IsRated = true;
		Close ();
	}

	public void Close ()
	{
		gameObject.SetActive (false);
		LevelCompletePage.Instance.OpenNextLevel ();
	}
}
