using UnityEngine;

/// <summary>One train on the selection screen, with its camera view and its place.</summary>
public class SelectionTrainScript : MonoBehaviour
{
	public Transform TrainFrontViewCameraPos;
	public Transform TrainEngineTarget;
	public float mf_AngleForTrain;
	public Vector3 _startPos;

	void Awake ()
	{
		// Taken on waking, before the selection screen's Start resets the trains to it.
		_startPos = transform.position;
	}

	public void setParent (Transform parent)
	{
		transform.parent = parent;
	}

	public void ResetToOriginalPos ()
	{
		transform.position = _startPos;
	}
}
