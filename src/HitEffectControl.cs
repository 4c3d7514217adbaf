/*
 * Plays a hit effect. HitEffect shows a cracked-glass quad with a random texture and a red-screen
 * quad, vibrates the device, plays a pitch-varied sound and adds hitPenalty to
 * ScoreCounter.userGetHitScore. Update then drives both quads' _TintColor alpha along effectCurve
 * for effectTime and hides them when it ends. The timer t is shared between the two methods, and
 * it also rejects hits that arrive too soon after the previous one.
 */
using UnityEngine;

public class HitEffectControl : MonoBehaviour {
	
	public static HitEffectControl _instance;
	
	public AnimationCurve effectCurve;
	public float effectTime = 0.5f;
	public Texture2D[] crackTextures;
	public MeshRenderer glassQuad;
	public MeshRenderer redScreenQuad;
	public Vector2 glassAlphaFromTo;
	public Vector2 redScreenAlphaFromTo;
	private Material glassMat;
	private Material redScreenMat;
	public Color glassColor;
	public Color redScreenColor;
	public AudioSource hitSound;
	
	private bool isEffectOn;
	public float notDoubleHitTime = 0.5f;
	public float hitPenalty = 100f;
	/// <summary>
	/// Starts well above the default notDoubleHitTime, so the very first hit is accepted.
	/// </summary>
	private float t = 10.0f;
	
	// Use this for initialization
	void Start () {
		_instance = this;
		// Renderer.material returns an instance for this renderer, so the color changes below do
		// not touch other objects using the same material.
		glassMat = glassQuad.material ;
		redScreenMat = redScreenQuad.material ;
		
		glassColor = glassMat.GetColor ("_TintColor");
		redScreenColor = redScreenMat.GetColor ("_TintColor");
		
	}
	
	void Update()
	{
		if(isEffectOn)
		{
			t += Time.deltaTime;
			
			// Normalizes elapsed time. With effectTime 0.5 and t at 0.25, the curve is read at
			// 0.5.
			float curveValue = effectCurve.Evaluate(t/effectTime);
			
			
			glassColor.a = Mathf.Lerp(glassAlphaFromTo.x,glassAlphaFromTo.y, curveValue); 
			redScreenColor.a = Mathf.Lerp(redScreenAlphaFromTo.x, redScreenAlphaFromTo.y, curveValue);
			
			glassMat.SetColor("_TintColor", glassColor);
			redScreenMat.SetColor("_TintColor", redScreenColor);
			
			if(t > effectTime)
			{
				isEffectOn = false;
				glassQuad.gameObject.SetActive(false);
				redScreenQuad.gameObject.SetActive(false);
				
			}
		}
	}
	
	
	public void HitEffect()
	{
		// t only advances in Update while the effect is on, so this measures the time since the
		// last accepted hit.
		if (t < notDoubleHitTime) {
			return;
		}
		glassQuad.gameObject.SetActive(true);
		redScreenQuad.gameObject.SetActive(true);
		
		// The integer Random.Range excludes its maximum, so any crack texture index can be chosen.
		glassMat.mainTexture = crackTextures [Random.Range (0, crackTextures.Length)];
		
		t = 0f;
		isEffectOn = true;
		Handheld.Vibrate ();

		hitSound.pitch = Random.Range (0.8f, 1.2f);
		hitSound.Play ();
		ScoreCounter._instance.userGetHitScore += hitPenalty;
	}
}
