using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>The "LoadingScene" script: loads the scene that the page before it chose.</summary>
public class LoadingPage : MonoBehaviour
{
	void Start ()
	{
		SceneManager.LoadScene (GlobalVariables.sSceneToBeLoaded);
	}
}
