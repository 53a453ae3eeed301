// Stand-in for NGUI, the UI library (outside code): the widgets' values that src/ sets and reads,
// NGUITools, and Localization, which reads Resources/Localization.csv copied beside the build.
// Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width;
    public void MarkAsChanged() { }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UISlider : MonoBehaviour
{
    public float value = 1f;
}

public class UIGrid : MonoBehaviour
{
    public void Reposition() { }
}

public class UIPlaySound : MonoBehaviour
{
    public void Play() { }
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static void Destroy(UnityEngine.Object obj)
    {
        if (obj != null) UnityEngine.Object.Destroy(obj);
    }
}

/// <summary>
/// Texts by key for the chosen language. The table's header is KEY followed by the languages; an
/// unknown key, or one without a text in the language, gives the key back.
/// </summary>
public static class Localization
{
    static string[] languages;
    static Dictionary<string, string[]> texts;

    /// <summary>English until a language is set; the choice is kept in PlayerPrefs.</summary>
    public static string language
    {
        get { return PlayerPrefs.GetString("Language", "English"); }
        set { PlayerPrefs.SetString("Language", value); }
    }

    public static string Get(string key)
    {
        if (texts == null) Load();
        int column = Array.IndexOf(languages, language);
        if (key != null && column > 0 && texts.TryGetValue(key, out string[] row) && column < row.Length && row[column] != "")
            return row[column];
        return key;
    }

    static void Load()
    {
        List<string[]> rows = ParseCsv(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv")));
        languages = rows[0];
        texts = new Dictionary<string, string[]>();
        foreach (string[] row in rows.Skip(1))
            if (row[0] != "") texts[row[0]] = row;
    }

    /// <summary>Comma-separated rows; a quoted field may hold commas, line breaks and doubled quotes.</summary>
    static List<string[]> ParseCsv(string csv)
    {
        List<string[]> rows = new List<string[]>();
        List<string> row = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < csv.Length; i++)
        {
            char c = csv[i];
            if (quoted)
            {
                if (c != '"') field.Append(c);
                else if (i + 1 < csv.Length && csv[i + 1] == '"') field.Append(csv[++i]);
                else quoted = false;
            }
            else if (c == '"') quoted = true;
            else if (c == ',') { row.Add(field.ToString()); field.Clear(); }
            else if (c == '\n')
            {
                row.Add(field.ToString().TrimEnd('\r'));
                field.Clear();
                rows.Add(row.ToArray());
                row.Clear();
            }
            else field.Append(c);
        }
        if (field.Length > 0 || row.Count > 0)
        {
            row.Add(field.ToString());
            rows.Add(row.ToArray());
        }
        return rows;
    }
}
