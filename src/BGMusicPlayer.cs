/*
 * Starts the boss track, fades it out, and fades the victory track in; both fades run VolumeFade
 * over two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BGMusicPlayer : MonoBehaviour {

    public AudioSource bossMusic;
    public AudioSource victoryMusic;

	void PlayBossMusic () {
        bossMusic.Play();
	}

    void BossMusicFadeOut(){
        StartCoroutine(VolumeFade(bossMusic, 1, 0, 2));
    }

    void WinMusicFadeIn(){

        victoryMusic.gameObject.SetActive(true);
        victoryMusic.Play();
        StartCoroutine(VolumeFade(victoryMusic,0,1,2));
    }

    /// <summary>
    /// Volume moves linearly over frames+1 end-of-frame ticks with t from 0 to 1; e.g. 2 s at a
    /// smoothDeltaTime of 1/60 gives 120 frames and a step of 1/120.
    /// </summary>
    IEnumerator VolumeFade(AudioSource aSource,float fromValue,float toValue,float timeToFade){
        int frames = (int)(timeToFade/Time.smoothDeltaTime);
        float step = 1f / frames;
        float t = -step;

        for (int i = 0; i <= frames;i++){
            t += step;
            aSource.volume = Mathf.Lerp(fromValue,toValue,t);
            yield return new WaitForEndOfFrame();
        }
    }
}
