using UnityEngine;

/// <summary>Level scene: shows the level at the stored LevelSequence index and hides the others.</summary>
public class LevelEnabler : MonoBehaviour
{
	public static LevelEnabler mee;

	public GameObject[] levels_all;

	void Awake ()
	{
		mee = this;
		int current = PlayerPrefs.GetInt (GlobalVariables.LevelSequence);
		for (int i = 0; i < levels_all.Length; i++)
			levels_all [i].SetActive (i == current);
	}
}
