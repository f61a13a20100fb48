// The host's part, as Unity would play it on a phone: loads the title scene, then reads one command
// a line from stdin (see the README) and runs the player loop.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "save");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Command(line);
        }
    }

    // dataPath: the folder for saved data.
    public static void Start(string dataPath)
    {
        Application.persistentDataPath = Path.GetFullPath(dataPath);
        Engine.BuildScene = Scenes.Build;
        Engine.LoadLevel("AT_00_Top");
        Engine.Step(1f / 60f);
    }

    // Runs one command; every command but wait and show is followed by one frame.
    public static void Command(string line)
    {
        string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        try
        {
            switch (w[0])
            {
                case "tap": Tap(w); break;
                case "type":
                    InputField field = Find(w[1]).GetComponent<InputField>();
                    field.text = string.Join(" ", w, 2, w.Length - 2);
                    field.onEndEdit(field.text);
                    break;
                case "slide": Find(w[1]).GetComponent<Slider>().value = F(w[2]); break;
                case "joy": TCKInput.SetAxis("MoveJoy", F(w[1]), F(w[2])); break;
                case "touch":
                    TouchPhase phase = w[1] == "none" ? TouchPhase.Ended : Enum.Parse<TouchPhase>(w[1], true);
                    Input.touches = w[1] == "none" ? new Touch[0] : new[] {
                        new Touch { phase = phase, position = new Vector2(F(w[2]), F(w[3])) },
                        new Touch { phase = phase, position = new Vector2(F(w[4]), F(w[5])) } };
                    break;
                case "wait": Engine.Run(F(w[1])); return;
                case "show": Show(); return;
                default: Console.WriteLine("unknown command: " + w[0]); return;
            }
        }
        catch (Exception ex)
        {
            Debug.LogException(ex is TargetInvocationException ? ex.InnerException : ex);
        }
        // A scene loaded at the end of the frame gets its first frame too.
        string scene = Application.loadedLevelName;
        Engine.Step(1f / 60f);
        if (scene != Application.loadedLevelName) Engine.Step(1f / 60f);
    }

    // Calls a public method on the object's first component that has it, as a button or pad would.
    static void Tap(string[] w)
    {
        foreach (MonoBehaviour c in Find(w[1]).GetComponents<MonoBehaviour>())
        {
            MethodInfo method = c.GetType().GetMethod(w[2], BindingFlags.Public | BindingFlags.Instance);
            if (method == null || method.GetParameters().Length != w.Length - 3) continue;
            List<object> args = new List<object>();
            foreach (ParameterInfo p in method.GetParameters())
                args.Add(Convert.ChangeType(w[3 + args.Count], p.ParameterType, CultureInfo.InvariantCulture));
            method.Invoke(c, args.ToArray());
            return;
        }
        Console.WriteLine("no method " + w[2] + " on " + w[1]);
    }

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) throw new ArgumentException("no object " + name);
        return go;
    }

    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    // The scene, the texts on screen and the images lit at full alpha.
    static void Show()
    {
        Console.WriteLine("scene: " + Application.loadedLevelName);
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            if (OnScreen(text) && text.color.a > 0 && text.text != "")
                Console.WriteLine("  " + text.name + ": " + text.text.Replace("\n", " "));
        List<string> lit = new List<string>();
        foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
            if (OnScreen(image) && image.color.a >= 1) lit.Add(image.name);
        Console.WriteLine("  lit: " + string.Join(", ", lit));
    }

    public static bool OnScreen(Component c)
    {
        Vector3 p = c.transform.position;
        return Math.Abs(p.x) <= 1000 && Math.Abs(p.y) <= 1000;
    }
}
