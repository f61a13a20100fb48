// Stand-in for Easy Save 2 (ES2). "File?tag=Tag" names a tag in a file; each file is plain text,
// one "tag<TAB>value" line a tag (array items split by commas), under
// Application.persistentDataPath, so what is saved outlives the process.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class ES2
{
    /// <summary>
    /// In this stub an identifier without "?tag=" maps to the empty tag, so Exists on a bare file
    /// name gives false even when the file is there. Easy Save 2 reports that the file exists.
    /// </summary>
    public static bool Exists(string identifier)
    {
        string file, tag;
        return Read(identifier, out file, out tag).ContainsKey(tag);
    }

    public static void Save<T>(T value, string identifier)
    {
        Write(identifier, Convert.ToString(value, CultureInfo.InvariantCulture));
    }

    public static void Save<T>(T[] values, string identifier)
    {
        string[] items = new string[values.Length];
        for (int i = 0; i < values.Length; i++) items[i] = Convert.ToString(values[i], CultureInfo.InvariantCulture);
        Write(identifier, string.Join(",", items));
    }

    public static T Load<T>(string identifier)
    {
        return Parse<T>(Value(identifier));
    }

    public static T[] LoadArray<T>(string identifier)
    {
        string value = Value(identifier);
        if (value.Length == 0) return new T[0];
        string[] items = value.Split(',');
        T[] result = new T[items.Length];
        for (int i = 0; i < items.Length; i++) result[i] = Parse<T>(items[i]);
        return result;
    }

    static T Parse<T>(string text)
    {
        return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
    }

    static string Value(string identifier)
    {
        string file, tag, value;
        if (!Read(identifier, out file, out tag).TryGetValue(tag, out value))
            throw new IOException("ES2: no data for " + identifier);
        return value;
    }

    static Dictionary<string, string> Read(string identifier, out string file, out string tag)
    {
        int q = identifier.IndexOf("?tag=", StringComparison.Ordinal);
        file = Path.Combine(Application.persistentDataPath, q < 0 ? identifier : identifier.Substring(0, q));
        tag = q < 0 ? "" : identifier.Substring(q + 5);
        Dictionary<string, string> tags = new Dictionary<string, string>();
        if (File.Exists(file))
            foreach (string line in File.ReadAllLines(file))
            {
                int tab = line.IndexOf('\t');
                if (tab >= 0) tags[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        return tags;
    }

    static void Write(string identifier, string value)
    {
        string file, tag;
        Dictionary<string, string> tags = Read(identifier, out file, out tag);
        tags[tag] = value;
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, string> pair in tags) lines.Add(pair.Key + "\t" + pair.Value);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllLines(file, lines);
    }
}
