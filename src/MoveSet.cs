/*
 * Plain serializable data: two positions, a float time and an animation curve.
 */
using UnityEngine;

/// <summary>
/// Lets Unity save and edit these fields when embedded elsewhere.
/// </summary>
[System.Serializable]
public class MoveSet
{
    public Vector3 fromPos;
    public Vector3 toPos;

    public float transitionTime;
    public AnimationCurve transitionCurve;
}
