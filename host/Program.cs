// The host: does Unity's part for the game's scripts. It makes the boot object with GameMain, runs the
// frame loop in real time until `quit`, the input's end or the game's own quit, and turns typed lines
// into pointer actions:
//   screen | click PATH | hold PATH SECONDS | type PATH TEXT (a slider: its new value) | wait SECONDS | quit
// PATH is an object's hierarchy path as `screen` prints it, e.g. UIRoot/Window/HallView/addHeartBtn.
// Of several active children with one name, name[N] picks the N-th from 0 (e.g. mLoopGridView/item[1]).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    const float FrameSeconds = 1f / 30f;

    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        var lines = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        bool quit = false;
        Application.quitting += () => quit = true;    // CommonHelper.Quit
        EngineLoop.Init();
        new GameObject("GameMain").AddComponent<Main.GameMain>();
        while (!quit)
        {
            Frame();
            if (!lines.TryTake(out var line))
            {
                if (lines.IsCompleted) break;
                continue;
            }
            if (!Run(line.Trim())) break;
        }
    }

    // One frame, paced to real time so that the server's replies arrive as they would.
    static void Frame()
    {
        var watch = Stopwatch.StartNew();
        EngineLoop.Tick(FrameSeconds);
        var rest = (int)(FrameSeconds * 1000 - watch.ElapsedMilliseconds);
        if (rest > 0) Thread.Sleep(rest);
    }

    static bool Run(string line)
    {
        if (line.Length == 0 || line.StartsWith("#")) return true;
        Console.WriteLine("> " + line);
        var parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        switch (parts[0])
        {
            case "quit":
                return false;
            case "screen":
                Screen();
                break;
            case "wait":
                var end = Time.time + float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
                while (Time.time < end) Frame();
                break;
            case "click":
                Act(parts.Length > 1 ? line.Substring(6).Trim() : "", SimulatedPointer.Click);
                break;
            case "type":
                Act(parts.Length > 1 ? parts[1] : "", go => Type(go, parts.Length > 2 ? parts[2] : ""));
                break;
            case "hold":
                Act(parts.Length > 1 ? parts[1] : "", go => Hold(go, float.Parse(parts.Length > 2 ? parts[2] : "1", System.Globalization.CultureInfo.InvariantCulture)));
                break;
            default:
                Console.WriteLine("? commands: screen, click PATH, hold PATH SECONDS, type PATH TEXT, wait SECONDS, quit");
                break;
        }
        return true;
    }

    static void Act(string path, Func<GameObject, bool> action)
    {
        var go = Find(path);
        if (go == null || !go.activeInHierarchy) Console.WriteLine("no active object at " + path);
        else if (!action(go)) Console.WriteLine("nothing to act on at " + path);
    }

    static GameObject Find(string path)
    {
        var names = path.Split('/');
        var root = EngineLoop.Roots.FirstOrDefault(r => r != null && r.name == names[0]);
        if (root == null) return null;
        var t = root.transform;
        for (int i = 1; i < names.Length && t != null; i++)
        {
            // "name[N]" is the N-th (from 0) active child of that name, for list items that share one name.
            var name = names[i];
            int nth = -1, open = name.LastIndexOf('[');
            if (open > 0 && name.EndsWith("]") && int.TryParse(name.Substring(open + 1, name.Length - open - 2), out var n)) (name, nth) = (name.Substring(0, open), n);
            Transform next = null;
            for (int c = 0; c < t.childCount; c++)
            {
                var child = t.GetChild(c);
                if (child.name != name) continue;
                if (nth < 0 && (next == null || child.gameObject.activeSelf)) next = child;
                else if (nth >= 0 && child.gameObject.activeSelf && nth-- == 0) { next = child; break; }
            }
            t = next;
        }
        return t == null ? null : t.gameObject;
    }

    // A long press: down, frames for the seconds given, then up and click.
    static bool Hold(GameObject go, float seconds)
    {
        var data = SimulatedPointer.Press(go);
        var end = Time.time + seconds;
        while (Time.time < end) Frame();
        return SimulatedPointer.Release(data);
    }

    // Into an input field; on a slider, the value it is dragged to.
    static bool Type(GameObject go, string text)
    {
        var input = go.GetComponents<TMP_InputField>().FirstOrDefault();
        var slider = go.GetComponents<Slider>().FirstOrDefault();
        if (input == null && slider != null && float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var value))
        {
            slider.value = value;
            return true;
        }
        return input != null && input.EnterText(text);
    }

    // Prints the open views, top layer last, as an indented tree of active objects with their texts.
    static void Screen()
    {
        var roots = EngineLoop.Roots.Where(r => r != null && r.activeSelf).ToList();
        var uiRoot = roots.Find(r => r.name == "UIRoot");
        foreach (var root in uiRoot != null ? new System.Collections.Generic.List<GameObject> { uiRoot } : roots) Print(root.transform, 0);
    }

    static void Print(Transform t, int depth)
    {
        var sb = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
        var text = t.gameObject.GetComponents<TMP_Text>().FirstOrDefault();
        if (text != null && !string.IsNullOrEmpty(text.text)) sb.Append("  \"").Append(text.text.Replace("\n", "\\n")).Append('"');
        var input = t.gameObject.GetComponents<TMP_InputField>().FirstOrDefault();
        if (input != null) sb.Append("  [input \"").Append(input.text).Append("\"]");
        var button = t.gameObject.GetComponents<Button>().FirstOrDefault();
        if (button != null) sb.Append(button.interactable ? "  [button]" : "  [button, disabled]");
        var toggle = t.gameObject.GetComponents<Toggle>().FirstOrDefault();
        if (toggle != null) sb.Append(toggle.isOn ? "  [toggle on]" : "  [toggle off]");
        var slider = t.gameObject.GetComponents<Slider>().FirstOrDefault();
        if (slider != null) sb.Append("  [slider ").Append(slider.value).Append(']');
        var video = t.gameObject.GetComponents<UnityEngine.Video.VideoPlayer>().FirstOrDefault();
        if (video != null && video.clip != null) sb.Append("  [video ").Append(System.IO.Path.GetFileNameWithoutExtension(video.clip.name)).Append(video.isPlaying ? ", playing]" : "]");
        Console.WriteLine(sb.ToString());
        for (int i = 0; i < t.childCount; i++)
        {
            var child = t.GetChild(i);
            if (child.gameObject.activeSelf) Print(child, depth + 1);
        }
    }
}
