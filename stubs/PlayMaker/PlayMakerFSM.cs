// Stand-in for PlayMaker's FSM component. The FSM graphs are scene data and are not played here:
// SendEvent keeps the events received, newest last, and the FSM's bool variables hold plain values.
using System.Collections.Generic;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    /// <summary>Every event sent to this FSM, newest last.</summary>
    public List<string> events = new List<string>();
    public FsmVariables FsmVariables = new FsmVariables();

    public void SendEvent(string eventName) => events.Add(eventName);
}

public class FsmVariables
{
    public FsmBool[] BoolVariables = { new FsmBool() };
    public override string ToString() => "BoolVariables[0] " + BoolVariables[0].Value;
}

public class FsmBool
{
    public bool Value;
}
