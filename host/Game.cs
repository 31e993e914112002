using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Reflection;
using System.Reflection.Emit;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host;

// One launch of the game: the scene built into a save folder, driven by text commands.
public class Game
{
    public readonly TextWriter Out;
    public readonly List<string> Errors = new List<string>();
    public Scene Scene;
    public bool Quitted;

    public static Game Launch(string saveFolder, TextWriter output = null)
    {
        var game = new Game(output ?? new StringWriter());
        Directory.CreateDirectory(saveFolder);
        UnityEngine.Engine.Out = game.Out;
        UnityEngine.Engine.Reset(Path.GetFullPath(saveFolder));
        ResetStatics(typeof(GameController).Assembly);
        Application.logMessageReceived += (text, stack, type) =>
        {
            if (type == LogType.Exception) game.Errors.Add(text + "\n" + stack);
        };
        game.Scene = new Scene();
        game.Scene.Build();
        return game;
    }

    Game(TextWriter output) => Out = output;

    // Runs the command lines and returns what they printed (when Out is a StringWriter).
    public string Run(string commands)
    {
        var sb = (Out as StringWriter)?.GetStringBuilder();
        int start = sb?.Length ?? 0;
        foreach (var line in commands.Split('\n'))
        {
            if (Quitted) break;
            Command(line);
        }
        return sb?.ToString(start, sb.Length - start) ?? string.Empty;
    }

    public void Command(string line)
    {
        line = line.Split('#')[0].Trim();
        if (line.Length == 0) return;
        var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string Arg(int i) => parts.Length > i ? parts[i] : string.Empty;
        float Num(int i) => float.Parse(Arg(i), CultureInfo.InvariantCulture);
        switch (parts[0])
        {
            case "wait": UnityEngine.Engine.Run(Num(1)); break;
            case "click":
            {
                var go = Find(Arg(1));
                if (go != null) Report(line, UnityEngine.Engine.Click(go));
                UnityEngine.Engine.Step();
                break;
            }
            case "press":
            {
                var go = Find(Arg(1));
                if (go != null) Report(line, UnityEngine.Engine.PointerDown(go, new Vector2(Num(2), Num(3))));
                UnityEngine.Engine.Step();
                break;
            }
            case "move": UnityEngine.Engine.PointerMove(new Vector2(Num(1), Num(2))); UnityEngine.Engine.Step(); break;
            case "release": UnityEngine.Engine.PointerUp(); UnityEngine.Engine.Step(); break;
            case "key": UnityEngine.Engine.PressKey(Enum.Parse<KeyCode>(Arg(1))); UnityEngine.Engine.Step(); break;
            case "type":
            {
                var field = Find(Arg(1))?.GetComponent<InputField>();
                if (field == null) { Out.WriteLine(line + ": no InputField " + Arg(1)); break; }
                var text = line.Substring(line.IndexOf(Arg(1), 5) + Arg(1).Length).Trim();
                field.text = text;
                UnityEngine.Engine.Step();
                break;
            }
            case "gui": UnityEngine.Engine.PressGui(line.Substring(3).Trim()); UnityEngine.Engine.Step(); break;
            case "clock": UnbiasedTime.Advance(double.Parse(Arg(1), CultureInfo.InvariantCulture)); break;
            case "focus": UnityEngine.Engine.Focus(Arg(1) == "on"); UnityEngine.Engine.Step(); break;
            case "quit": UnityEngine.Engine.Quit(); Quitted = true; break;
            case "show": Show(); break;
            default: Out.WriteLine("unknown command: " + line); break;
        }
        if (UnityEngine.Engine.QuitRequested) Quitted = true;
    }

    void Report(string line, string reason)
    {
        if (reason != null) Out.WriteLine(line + ": " + reason);
    }

    // The object named NAME, or whose path ends with NAME (A/B/NAME); a visible one first, then an active one.
    GameObject Find(string name)
    {
        var all = UnityEngine.Engine.AllObjects().Where(o => o.name == name || PathOf(o).EndsWith("/" + name)).ToList();
        var go = all.FirstOrDefault(o => o.activeInHierarchy && !Hidden(o.transform)) ?? all.FirstOrDefault(o => o.activeInHierarchy) ?? all.FirstOrDefault();
        if (go == null) Out.WriteLine("no object " + name);
        return go;
    }

    static string PathOf(GameObject go)
    {
        var path = go.name;
        for (var t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return path;
    }

    // Every text that can be seen: active, not shrunk to nothing, inside no transparent CanvasGroup.
    public void Show()
    {
        foreach (var go in UnityEngine.Engine.AllObjects())
        {
            if (!go.activeInHierarchy) continue;
            var text = go.GetComponent<TMP_Text>()?.text ?? go.GetComponent<Text>()?.text ?? go.GetComponent<TextMesh>()?.text;
            if (string.IsNullOrEmpty(text) || Hidden(go.transform)) continue;
            var line = PathOf(go) + ": " + text.Replace("\n", " ");
            if (!(go.transform is RectTransform))
                line += string.Format(CultureInfo.InvariantCulture, " @ ({0:0.##}, {1:0.##})", go.transform.position.x, go.transform.position.y);
            Out.WriteLine(line);
        }
        foreach (var text in UnityEngine.Engine.GuiTexts()) Out.WriteLine("GUI: " + text);
    }

    static bool Hidden(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            var group = t.GetComponent<CanvasGroup>();
            if ((group != null && group.alpha <= 0) || t.localScale.x == 0 || t.localScale.y == 0) return true;
        }
        return false;
    }

    // Unity reloads the scripts' statics at each start; one process here may launch several times.
    // A field's first value (its initializer's, read before the first launch) comes back where the initializer can't be run again.
    static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();
    static void ResetStatics(Assembly asm)
    {
        foreach (var t in asm.GetTypes().Where(t => !t.ContainsGenericParameters))
        {
            var fields = t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral).ToList();
            foreach (var f in fields)
            {
                if (!firstValues.ContainsKey(f)) firstValues[f] = f.GetValue(null);
                if (f.IsInitOnly && f.GetValue(null) is System.Collections.IDictionary d) d.Clear();
                else if (f.IsInitOnly && f.GetValue(null) is System.Collections.IList l && !l.IsFixedSize) l.Clear();
                else if (f.IsInitOnly) continue;
                else f.SetValue(null, firstValues[f]);
            }
            if (t.TypeInitializer == null || fields.Any(f => f.IsInitOnly)) continue;
            var init = new DynamicMethod("init", null, Type.EmptyTypes, t.Module, true);
            var il = init.GetILGenerator();
            il.Emit(OpCodes.Call, t.TypeInitializer);
            il.Emit(OpCodes.Ret);
            init.Invoke(null, null);
        }
    }
}
