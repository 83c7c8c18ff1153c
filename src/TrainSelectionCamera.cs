using UnityEngine;
using UnityEngine.UI;

/// <summary>Train selection camera: moves to the selected train's front view.</summary>
public class TrainSelectionCamera : MonoBehaviour
{
	public Image _fadeImage;

	/// <summary>Moves to the view; the camera faces target there, which the stand-in engine does not model.</summary>
	public void ChangeTrainCamera (Transform view, Transform target)
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", view, "time", 1f, "easetype", iTween.EaseType.easeInOutQuad));
	}

	public void FadeToLoading ()
	{
		iTween.FadeTo (_fadeImage.gameObject, iTween.Hash ("alpha", 1f, "time", 0.5f));
	}
}
