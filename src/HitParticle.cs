/*
 * Moves a single shared particle system to a given position and emits a burst there; Start
 * registers the static instance so other scripts can call Emit.
 */
using UnityEngine;

public class HitParticle : MonoBehaviour {
	public static HitParticle _instance;
	public ParticleSystem _particle;

	void Start()
	{
		_instance = this;
	}
	public void Emit(Vector3 emitPos, int particleCount)
	{
		transform.position = emitPos;
		_particle.Emit (particleCount);
	}
}
