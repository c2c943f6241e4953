// The host: does Unity's part for the game and no more. It creates the start's object, runs
// frames at a fixed step and takes commands from standard input or a file:
//   wait <seconds> | click <object> | press <object> | release <object> | back | screen | quit
// An object is named by its name or by a path of names ending in it ("Panel/Next").
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class Program
{
    const float FrameTime = 1f / 30f;

    public static int Main(string[] args)
    {
        TextReader commands = Console.In;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs") EngineHost.PlayerPrefsPath = args[++i];
            else if (args[i] == "--fresh") File.Delete(EngineHost.PlayerPrefsPath);
            else commands = File.OpenText(args[i]);
        }

        // The host is the phone the game runs on.
        Application.platform = RuntimePlatform.Android;
        new GameObject("Start").AddComponent<Startup>();
        EngineHost.Frame(FrameTime);

        string line;
        while (!EngineHost.QuitRequested && (line = commands.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "wait":
                    Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "click":
                case "press":
                case "release":
                    GameObject target = FindObject(arg);
                    if (target == null)
                    {
                        Console.WriteLine("no active object " + arg);
                        break;
                    }
                    if (words[0] == "click") target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    else Touch(target, words[0] == "press");
                    Run(FrameTime);
                    break;
                case "back":
                    EngineHost.SetKey(KeyCode.Escape, true);
                    Run(FrameTime);
                    EngineHost.SetKey(KeyCode.Escape, false);
                    Run(FrameTime);
                    break;
                case "screen":
                    Console.Write(Screen());
                    break;
                case "quit":
                    return 0;
                default:
                    Console.WriteLine("unknown command " + words[0]);
                    break;
            }
        }
        return 0;
    }

    // Fingers held on the screen: the first is the hovered object, the second the other one.
    static readonly List<GameObject> Touches = new List<GameObject>();

    static void Touch(GameObject target, bool down)
    {
        if (down) Touches.Add(target);
        else Touches.Remove(target);
        UICamera.hoveredObject = down ? target : (Touches.Count > 0 ? Touches[0] : null);
        UICamera.hoveredObject2 = Touches.Count > 1 ? Touches[Touches.Count - 1] : null;
        target.SendMessage("OnPress", down, SendMessageOptions.DontRequireReceiver);
    }

    static void Run(float seconds)
    {
        for (float t = 0; t < seconds - 0.0001f && !EngineHost.QuitRequested; t += FrameTime)
        {
            EngineHost.Frame(FrameTime);
        }
    }

    static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    static GameObject FindObject(string name)
    {
        foreach (GameObject obj in EngineHost.AllObjects())
        {
            if (obj.activeInHierarchy && (obj.name == name || PathOf(obj.transform).EndsWith("/" + name)))
            {
                return obj;
            }
        }
        return null;
    }

    // What the screen shows: the active labels' text and sprites' names, by object path.
    static string Screen()
    {
        List<string> lines = new List<string>();
        foreach (GameObject obj in EngineHost.AllObjects())
        {
            if (!obj.activeInHierarchy) continue;
            UILabel label = obj.GetComponent<UILabel>();
            if (label != null && label.enabled) lines.Add(PathOf(obj.transform) + ": " + label.text);
            UISprite sprite = obj.GetComponent<UISprite>();
            if (sprite != null && sprite.enabled) lines.Add(PathOf(obj.transform) + " [" + sprite.spriteName + "]");
        }
        lines.Sort(StringComparer.Ordinal);
        StringBuilder text = new StringBuilder();
        foreach (string l in lines) text.AppendLine(l);
        return text.ToString();
    }
}
