using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes as a player would, with the commands of the README.
static class Play
{
    public static StringWriter Output;
    public static string DataPath;

    // GameStatuas as a new process has it.
    static readonly FieldInfo[] fields = typeof(GameStatuas).GetFields(BindingFlags.Public | BindingFlags.Static);
    static readonly object[] start = Array.ConvertAll(fields, f => Copy(f.GetValue(null)));

    static object Copy(object value) { return value is float[] a ? a.Clone() : value; }

    // A new install: fresh saved data and fresh GameStatuas, then the title scene.
    public static void Install()
    {
        DataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Relaunch();
    }

    // The app started again on the same saved data: the static values start over.
    public static void Relaunch()
    {
        for (int i = 0; i < fields.Length; i++) fields[i].SetValue(null, Copy(start[i]));
        Output = new StringWriter();
        Console.SetOut(Output);
        Host.Start(DataPath);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Command(command);
    }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    public static float X(string name) { return GameObject.Find(name).transform.localPosition.x; }
}
