using UnityEngine;

/// <summary>Level scene: asks for a share. Hidden until Open; sharing or closing goes on to the next level.</summary>
public class SharePage : MonoBehaviour
{
	public static SharePage Instance;

	void Awake ()
	{
		Instance = this;
		gameObject.SetActive (false);
	}

	public void Open ()
	{
		gameObject.SetActive (true);
	}

	public void Share ()
	{
		FacebookHandler.Instance.Share ();
		Close ();
	}

	public void Close ()
	{
		gameObject.SetActive (false);
		LevelCompletePage.Instance.OpenNextLevel ();
	}
}
