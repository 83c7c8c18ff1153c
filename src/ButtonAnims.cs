using UnityEngine;

/// <summary>On a page's parent: scales the page in or out.</summary>
public class ButtonAnims : MonoBehaviour
{
	public float _time = 0.25f;

	public void CallAllAnims ()
	{
		transform.localScale = Vector3.zero;
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1f, "y", 1f, "time", _time, "easetype", iTween.EaseType.easeOutCirc));
	}

	public void ReverseAll ()
	{
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", _time, "easetype", iTween.EaseType.easeOutQuad));
	}
}
