/*
 * Starts loading the scene named loadSceneName asynchronously as soon as this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMainScene : MonoBehaviour {
	public string loadSceneName = string.Empty;
	
	void Start () {
		SceneManager.LoadSceneAsync (loadSceneName);
	}
}
