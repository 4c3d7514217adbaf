using UnityEngine;

/// <summary>
/// Counts the battle time between StartCounting and EndCounting and keeps the score parts.
/// </summary>
public class ScoreCounter : MonoBehaviour {

    public static ScoreCounter _instance;
    public float timeCounter;
    public float partBreakScore;
    public float userGetHitScore;
    public float fullTimeScore = 10000f;
    public float timeScoreLossPerSecond = 50f;
    private bool isCounting;

	void Start () {
        _instance = this;
	}

	void Update () {
        if (isCounting) {
            timeCounter += Time.deltaTime;
        }
	}

    public void StartCounting () {
        isCounting = true;
    }

    public void EndCounting () {
        isCounting = false;
    }

    /// <summary>
    /// Falls as the battle takes longer, and never goes below 0.
    /// </summary>
    public float GetTimeScore () {
        float timeScore = fullTimeScore - timeCounter * timeScoreLossPerSecond;
        if (timeScore < 0f) {
            timeScore = 0f;
        }
        return timeScore;
    }

    public float GetTotalScore () {
        return GetTimeScore() + partBreakScore - userGetHitScore;
    }
}
