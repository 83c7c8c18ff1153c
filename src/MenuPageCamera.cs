using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu camera. Its intro moves to the menu view and then hands the menu its clicks through
/// setToMenuPage.
/// </summary>
public class MenuPageCamera : MonoBehaviour
{
	// 0 the menu, 1 settings and store.
	public Transform[] _views;
	public Image _fadeImage;
	public float _introTime = 2f;

	void Start ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", _views [0], "time", _introTime, "easetype", iTween.EaseType.easeInOutQuad));
		Invoke ("EndIntro", _introTime);
	}

	void EndIntro ()
	{
		MenuPageHandler.Instance.setToMenuPage ();
	}

	public void ChangeCamera (int view)
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", _views [view], "time", 0.5f, "easetype", iTween.EaseType.easeInOutQuad));
	}

	public void FadeToLoading ()
	{
		iTween.FadeTo (_fadeImage.gameObject, iTween.Hash ("alpha", 1f, "time", 0.5f));
	}
}
