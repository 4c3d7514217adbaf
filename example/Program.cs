/*
 * Drives the game from a text script: each input line loses anything after '#', is split into
 * words, is echoed, and runs one command through Driver. Commands that name an object look it up
 * in the current scene first, and stop with a message if it is absent. The pointer commands report
 * through Mouse whether the press was taken. The show command prints the object and its components
 * through Show and Format.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Starts the game at the menu scene and plays the commands read from standard input, one a line.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
Driver.Load(Scenes.Menu);
string line;
while ((line = Console.ReadLine()) != null)
{
    // For "mouse 1.5 -2 # aim" this gives ["mouse", "1.5", "-2"]; a line holding only a comment
    // gives no words and is skipped.
    string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    Console.WriteLine("> " + string.Join(" ", words));
    bool named = words[0] is "click" or "press" or "release" or "send" or "show";
    GameObject target = named ? Driver.Find(words[1]) : null;
    if (named && target == null)
    {
        Console.WriteLine("no object " + words[1] + " in this scene");
        continue;
    }
    switch (words[0])
    {
        case "load": Driver.Load(words[1]); Driver.Step(); break;
        case "wait": Driver.Run(float.Parse(words[1])); break;
        case "mouse": Driver.MovePointer(float.Parse(words[1]), float.Parse(words[2])); Driver.Step(); break;
        case "key": if (Enum.TryParse(words[1], out KeyCode key)) Driver.PressKey(key); else Console.WriteLine("the game reads no key " + words[1]); break;
        case "press": Mouse(Driver.Press(target)); break;
        case "release": Mouse(Driver.Release(target)); break;
        // The press is reported and stepped through Mouse, then the release follows with one more
        // step; only the press is checked.
        case "click": Mouse(Driver.Press(target)); Driver.Release(target); Driver.Step(); break;
        // "Activate" plays PlayMaker's Activate Game Object action; anything else is sent by name.
        case "send": if (words[2] == "Activate") target.SetActive(true); else target.SendMessage(words[2]); break;
        case "show": Show(target); break;
        default: Console.WriteLine("unknown command " + words[0]); break;
    }
}

void Mouse(bool taken)
{
    if (!taken) Console.WriteLine("the press is not taken: the object is inactive or its collider is off");
    Driver.Step();
}

void Show(GameObject go)
{
    Console.WriteLine($"{go.name}: active {go.activeSelf}, position {go.transform.position}, rotation {go.transform.rotation}, scale {go.transform.localScale}");
    foreach (Component c in go.GetComponents<Component>())
    {
        if (c is Transform) continue;
        var parts = new List<string>();
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.DeclaringType != typeof(UnityEngine.Object)) parts.Add(f.Name + " " + Format(f.GetValue(c)));
        // Fields declared on UnityEngine.Object itself are left out above; here only properties
        // declared in the assembly that holds Component are listed, and none declared by Component
        // itself, such as gameObject and transform.
        foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            if (p.DeclaringType.Assembly == typeof(Component).Assembly && p.DeclaringType != typeof(Component) && p.CanRead)
                parts.Add(p.Name + " " + Format(p.GetValue(c)));
        Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", parts));
    }
}

// Cases are tried in order: string comes before IEnumerable so text is quoted rather than split
// into characters, and Component comes before UnityEngine.Object so a component prints as its
// object's name; a list is formatted element by element.
string Format(object value) => value switch
{
    null => "null",
    Material m => "{" + m + "}",
    Component c => c == null ? "(destroyed)" : c.gameObject.name,
    UnityEngine.Object o => o == null ? "(destroyed)" : o.name,
    string s => "\"" + s + "\"",
    IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
    _ => value.ToString()
};
