using UnityEngine;

/// <summary>Turns the selection screen's base about y while enabled.</summary>
public class CenterBaseRotation : MonoBehaviour
{
	public float _degreesPerSecond = 20f;

	void Update ()
	{
		transform.localEulerAngles += new Vector3 (0, _degreesPerSecond * Time.deltaTime, 0);
	}
}
