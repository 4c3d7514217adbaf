/*
 * Start runs as a coroutine. After half a second it sends "UIin" to every entry in uiAnimObjs,
 * then sends "FadeIn" to text1 and text2 one second apart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InfoSceneFlow : MonoBehaviour {
	public GameObject[] uiAnimObjs;
	public GameObject text1;
	public GameObject text2;

	IEnumerator Start () {
		yield return new WaitForSeconds (0.5f);
		for(int i = 0; i < uiAnimObjs.Length; i++)
		{
			uiAnimObjs[i].SendMessage("UIin");
		}
		yield return new WaitForSeconds (1f);
		text1.SendMessage ("FadeIn");
		yield return new WaitForSeconds (1f);
		text2.SendMessage ("FadeIn");
	}
}
