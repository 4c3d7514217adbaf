using System;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes and drives them; a test fails when any message found no receiver.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Scenes.Register();
        Driver.log.Clear();
    }

    public void Dispose() => Assert.DoesNotContain(Driver.log, line => line.Contains("has no receiver"));

    protected static void Load(string scene)
    {
        Driver.Load(scene);
        Driver.Step();
    }

    protected static GameObject Find(string name) => Driver.Find(name);

    protected static T Get<T>(string name) => Driver.Find(name).GetComponent<T>();

    protected static void Send(string name, string message) => Driver.Find(name).SendMessage(message);

    protected static void Click(string name)
    {
        Driver.Press(Find(name));
        Driver.Release(Find(name));
        Driver.Step();
    }
}
