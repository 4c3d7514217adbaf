// Stand-in for the Unity engine: audio and animation. AudioSource plays nothing and keeps
// isPlaying, volume, pitch and the clips played; Animator keeps the state last played and the layer
// weights; AnimationCurve is a straight line clamped at its ends.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>Every clip started on this source, oldest first.</summary>
        public List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            isPlaying = true;
            played.Add(clip);
        }

        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);
        public static void PlayClipAtPoint(AudioClip oneShot, Vector3 position) { }
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played or cross-faded to.</summary>
        public string state;
        public float[] layerWeights = { 1f, 0f };

        public void Play(string stateName) => state = stateName;
        public void CrossFade(string stateName, float transitionDuration) => state = stateName;
        public void SetLayerWeight(int layerIndex, float weight) => layerWeights[layerIndex] = weight;
    }

    public class AnimationCurve
    {
        float timeStart, valueStart, timeEnd, valueEnd;

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };

        public float Evaluate(float time) =>
            Mathf.Lerp(valueStart, valueEnd, timeEnd == timeStart ? 1f : (time - timeStart) / (timeEnd - timeStart));
    }
}
