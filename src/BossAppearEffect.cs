/*
 * Plays the boss entrance as one timed coroutine. After a one-second wait the entrance sound
 * plays, the black-hole particles show for two seconds, and the body text particles ramp their
 * emission up over two seconds before switching off. The explosion particles and body meshes then
 * switch on, and two seconds later the boss FSM receives "next". After a random pause of 4 to 7
 * seconds PhotoRecorder takes a screenshot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossAppearEffect : MonoBehaviour {

    public ParticleSystem blackHole;
    public ParticleSystem digitalTextBlackHole;
    public ParticleSystem[] bossBodyTexts;
    public ParticleSystem[] bossBodyTextsExplode;
    public SkinnedMeshRenderer[] bodyParts;

    public Camera ImgCamera;
    public AudioSource bossInSound;


    IEnumerator BossAppear(){
        yield return new WaitForSeconds(1);

        bossInSound.Play();

        yield return new WaitForSeconds(0.5f);
        //黑洞动画
        blackHole.gameObject.SetActive(true);
        digitalTextBlackHole.gameObject.SetActive(true);

        yield return new WaitForSeconds(2f);
        blackHole.gameObject.SetActive(false);
        // Waiting for the whole ramp keeps the body hidden until the text particles have finished
        // building up.
        yield return StartCoroutine(BodyDigitalFade());

        for (int i = 0; i < bossBodyTextsExplode.Length;i++){
            bossBodyTextsExplode[i].gameObject.SetActive(true);
        }

        for (int i = 0; i < bodyParts.Length;i++){
            bodyParts[i].enabled = true;
        }

        yield return new WaitForSeconds(2);
        //然后结束

        SceneReferenceManager._instance.bossFsm.SendEvent("next");


        // Random.Range with floats can return any value from 4 to 7 seconds.
        float randomWaitTime = Random.Range(4f, 7f);
        yield return new WaitForSeconds(randomWaitTime);


        PhotoRecorder._instance.ScreenShot();

        yield break;
    }

    IEnumerator BodyDigitalFade(){
        // MinMaxCurve is a struct, so each edited curve has to be assigned back through its module
        // for the new rate to reach the particle system.
        ParticleSystem.EmissionModule[] modules=new ParticleSystem.EmissionModule[bossBodyTexts.Length];
        ParticleSystem.MinMaxCurve[] curves=new ParticleSystem.MinMaxCurve[bossBodyTexts.Length];
        float[] toValues = new float[bossBodyTexts.Length];

        for (int i = 0; i < bossBodyTexts.Length; i++){
            modules[i] = bossBodyTexts[i].emission;
            curves[i] = modules[i].rateOverTime;
            // Each system's configured constant rate is saved as its ramp target before the system
            // is switched on.
            toValues[i] = curves[i].constant;
            bossBodyTexts[i].gameObject.SetActive(true);
        }
       
        // Rates climb linearly from zero to their saved values over frames+1 ticks; e.g. 2 s at 60
        // fps gives 121 ticks with t from 0 to 1.
        int frames = (int)(2/Time.smoothDeltaTime);
        float step = 1f / frames;
        float t=-1f*step;

        for (int i = 0; i <= frames;i++){
            t += step;
            for (int j = 0; j < bossBodyTexts.Length; j++){
                curves[j].constant = Mathf.Lerp(0,toValues[j],t);
                modules[j].rateOverTime = curves[j];
            }
            yield return new WaitForEndOfFrame();
        }

        for (int i = 0; i < bossBodyTexts.Length;i++){
            bossBodyTexts[i].gameObject.SetActive(false);
        }
    }
}
