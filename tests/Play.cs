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
    static readonly FieldInfo[] fields = Array.FindAll(typeof(GameStatuas).GetFields(BindingFlags.Public | BindingFlags.Static), f => !f.IsLiteral);
    static readonly object[] start = Array.ConvertAll(fields, f => Copy(f.GetValue(null)));

    static object Copy(object value) { return value is float[] a ? a.Clone() : value; }

    // A new install: fresh saved data and fresh GameStatuas, then the title scene.
    public static void Install()
    {
        DataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        UnityEngine.Random.InitState(7);
        TouchControlsKit.TCKInput.SetAxis("MoveJoy", 0, 0);
        Input.touches = new Touch[0];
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

    public static string Text(string name) { return Get<UnityEngine.UI.Text>(name).text; }

    // From the title: starts a stage through its menu, enemy fire on or off, and plays the countdown.
    public static void Rush(bool enemyFire)
    {
        Do("tap Manager_Top Press_Title", "tap Start_Annihilate Press_EnemySelect_" + (enemyFire ? "ON" : "OFF"),
            "tap Start_Annihilate Press_Start", "wait 3.2");
    }

    public static void Stairs(bool enemyFire)
    {
        Do("tap Manager_Top Press_Title", "tap Manager_Top Press_Button_TheStairs",
            "tap Start_Goal Press_EnemySelect_" + (enemyFire ? "ON" : "OFF"), "tap Start_Goal Press_Start", "wait 3.2");
    }

    // Turns the player's view to a point with the first aim pad, as a finger would.
    public static void AimAt(Vector3 point)
    {
        CoverShooter.ThirdPersonCamera view = Get<CoverShooter.ThirdPersonCamera>("Camera");
        Vector3 d = point - (GameObject.Find("Player").transform.position + new Vector3(0.3f, 1.4f, 0));
        float h = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
        float v = (float)(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
        float speed = GameStatuas.gUIAimSpeed;
        Do(FormattableString.Invariant($"tap Player InputTouchPad1 {(h - view.h) / 10 / speed} {(v - view.v) / 9 / speed}"), "tap Player InputTouchPad_End 0 0");
    }

    // Short bursts at a point, so the spread stays at the start of its table.
    public static void Shoot(Vector3 point, int bursts)
    {
        for (int i = 0; i < bursts; i++)
        {
            AimAt(point);
            Do("tap Player InputButtonFire_Right 0 0", "wait 0.5", "tap Player InputButtonFire_End 0 0", "wait 0.2");
        }
    }

    // A shot that kills, as a gun would deliver it.
    public static void Kill(GameObject character)
    {
        character.SendMessage("OnHit", new CoverShooter.Hit(Vector3.zero, Vector3.up, 1000, null), SendMessageOptions.DontRequireReceiver);
    }
}
