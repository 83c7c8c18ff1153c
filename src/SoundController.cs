using UnityEngine;

/// <summary>
/// Kept across scenes. The stored sSoundsString is 1 when sound is on; a missing key reads as off.
/// </summary>
public class SoundController : MonoBehaviour
{
	public static SoundController Instance;

	public AudioSource _ButtonClickSource, _LevelCompleteSource;
	public AudioSource _TrainSource, _BGSource, _BlastSound, _Explosion;

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	bool IsSoundOn ()
	{
		return PlayerPrefs.GetInt (GlobalVariables.sSoundsString) == 1;
	}

	public void OnButtonClick ()
	{
		if (IsSoundOn ())
			_ButtonClickSource.Play ();
	}

	public void PlayLevelComplete ()
	{
		if (IsSoundOn ())
			_LevelCompleteSource.Play ();
	}

	public void ChangeSoundState ()
	{
		int state = IsSoundOn () ? 0 : 1;
		PlayerPrefs.SetInt (GlobalVariables.sSoundsString, state);
		AudioListener.volume = state;
	}
}
