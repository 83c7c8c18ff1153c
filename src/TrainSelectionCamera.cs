using UnityEngine;
using UnityEngine.UI;

/// <summary>Train selection camera: moves to the selected train's front view.</summary>
public class TrainSelectionCamera : MonoBehaviour
{
	public Image _fadeImage;
	// The point the camera faces; the stand-in engine keeps no view direction for it.
	public Transform _lookTarget;

	public void ChangeTrainCamera (Transform view, Transform target)
	{
		_lookTarget = target;
		iTween.MoveTo (gameObject, iTween.Hash ("position", view, "time", 1f, "easetype", iTween.EaseType.easeInOutQuad));
	}

	public void FadeToLoading ()
	{
		iTween.FadeTo (_fadeImage.gameObject, iTween.Hash ("alpha", 1f, "time", 0.5f));
	}
}
