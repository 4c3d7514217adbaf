/*
 * Runs the main menu. After startup it fades the cover texture, then slides child UI in, keeping
 * colliders off until the slide settles. HideUI and ShowMenu match the messages InfoHowToPlay
 * sends when opening and closing its panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InfoMainMenu : MonoBehaviour {
	public GameObject coverTexture;

	void Start () {
		StartCoroutine (MainMenuStart ());
	}

	IEnumerator MainMenuStart()
	{
		yield return new WaitForSeconds (0.5f);
		coverTexture.SendMessage ("FadeOut");
		yield return new WaitForSeconds (0.5f);
		// Colliders stay off during the 1.5 second slide-in, so buttons cannot be pressed
		// mid-animation.
		SetAllColliders (false);
		SetAllUI (true);
		yield return new WaitForSeconds (1.5f);
		SetAllColliders (true);

	}

	IEnumerator BackToMenu()
	{
		SetAllColliders (false);
		SetAllUI (false);
		yield return new WaitForSeconds (1f);
	}

	void HideUI()
	{
		SetAllColliders (false);
		SetAllUI (false);
	}

	/// <summary>
	/// Colliders return one second after the UI starts sliding back in.
	/// </summary>
	IEnumerator ShowMenu()
	{
		SetAllUI (true);
		yield return new WaitForSeconds (1f);
		SetAllColliders (true);
		
	}

	void SetAllColliders(bool toStatus)
	{
		Collider[] _cols = this.gameObject.GetComponentsInChildren<Collider> ();
		for(int i = 0; i < _cols.Length; i++)
		{
			_cols[i].enabled = toStatus;
		}
	}

	void SetAllUI(bool toStatus)
	{
		UIAnimationLerp[] _tempAnim = this.gameObject.GetComponentsInChildren<UIAnimationLerp>();
		for(int i = 0; i < _tempAnim.Length; i++)
		{
			if(toStatus)
			{
				_tempAnim[i].SendMessage("UIin");
			} else {
				_tempAnim[i].SendMessage("UIout");
			}
		}
	}
}
