using UnityEngine;

/// <summary>
/// Shows the score board, then the end buttons once the board has counted up.
/// </summary>
public class EndEventController : MonoBehaviour {

    public static EndEventController _instance;
    public GameObject scoreBoard;
    public GameObject[] buttonUIs;

	void Start () {
        _instance = this;
	}

    public void ShowScoreBoard () {
        scoreBoard.SetActive(true);
        scoreBoard.SendMessage("StartScoreAnimation");
    }

    public void ShowButtonUI () {
        for (int i = 0; i < buttonUIs.Length; i++) {
            buttonUIs[i].SendMessage("UIin");
        }
    }
}
