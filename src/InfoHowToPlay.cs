/*
 * Runs a paged how-to-play panel. ActivateHowToPlay hides the main menu, shows the first info set
 * and slides child UI in. It enables child colliders only two seconds later, so taps are ignored
 * while the panel animates. NextSet cycles through infoSets. BackToMenu slides everything out and
 * then sends "ShowMenu" to mainMenuObj.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InfoHowToPlay : MonoBehaviour {
	public GameObject mainMenuObj;
	public GameObject[] infoSets;
	private int nowInfoIndex;


	void Start () {
		SetAllColliders (false);
	}

	IEnumerator ActivateHowToPlay()
	{
		mainMenuObj.SendMessage ("HideUI");
		yield return new WaitForSeconds (0.5f);
		// Set to -1 so NextSet's increment lands on index 0.
		nowInfoIndex = -1;
		NextSet ();
		SetAllUI (true);
		yield return new WaitForSeconds (2f);
		SetAllColliders (true);

	}

	IEnumerator BackToMenu()
	{
		SetAllColliders (false);
		SetAllUI (false);
		yield return new WaitForSeconds (1f);
		mainMenuObj.SendMessage ("ShowMenu");
	}

	void NextSet()
	{
		// The modulo wraps around, so with three sets index 2 goes back to 0.
		nowInfoIndex = (nowInfoIndex + 1)%infoSets.Length;
		for(int i = 0; i < infoSets.Length; i++)
		{
			if(i == nowInfoIndex)
			{
				infoSets[i].SetActive (true);
			} else {
				infoSets[i].SetActive (false);
			}
		}
	}
	
	void SetAllColliders(bool toStatus)
	{
		// GetComponentsInChildren skips inactive objects by default, so colliders on hidden info
		// sets are not changed here.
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
