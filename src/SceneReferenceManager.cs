using UnityEngine;

/// <summary>
/// Holds the battle scene's shared references for the scripts that need them.
/// </summary>
public class SceneReferenceManager : MonoBehaviour {

    public static SceneReferenceManager _instance;
    public PlayMakerFSM bossFsm;
    public Camera UICam;
    public AudioSource sceneAudioPlayer;

	void Start () {
        _instance = this;
	}
}
