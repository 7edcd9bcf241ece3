// Stand-in for NGUI's Localization: texts by key from Resources/Localization.csv (KEY,English,Russian).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
    static Dictionary<string, string[]> rows;
    static string[] header;
    static string current = "English";
    static int column;

    public static string language
    {
        get { return current; }
        set { current = value; Load(); column = Array.IndexOf(header, value); }
    }

    // An unknown key, or one without a text in this language, gives the key back.
    public static string Get(string key)
    {
        Load();
        string[] row;
        if (key == null || !rows.TryGetValue(key, out row) || column < 1 || column >= row.Length) return key;
        return row[column];
    }

    static void Load()
    {
        if (rows != null) return;
        rows = new Dictionary<string, string[]>();
        TextAsset asset = Resources.Load<TextAsset>("Localization");
        List<string[]> lines = Parse(asset != null ? asset.text : "KEY");
        header = lines.Count > 0 ? lines[0] : new string[] { "KEY" };
        for (int i = 1; i < lines.Count; i++) rows[lines[i][0]] = lines[i];
        column = Array.IndexOf(header, current);
    }

    // CSV: fields with commas, quotes or line breaks are quoted, "" is a quote; blank lines are skipped.
    static List<string[]> Parse(string text)
    {
        List<string[]> lines = new List<string[]>();
        List<string> row = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        text = text.TrimStart('\uFEFF') + "\n";
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (quoted)
            {
                if (c != '"') field.Append(c);
                else if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                else quoted = false;
            }
            else if (c == '"') quoted = true;
            else if (c == ',' || c == '\n')
            {
                row.Add(field.ToString());
                field.Clear();
                if (c == '\n')
                {
                    if (row.Count > 1 || row[0].Length > 0) lines.Add(row.ToArray());
                    row.Clear();
                }
            }
            else if (c != '\r') field.Append(c);
        }
        return lines;
    }
}
