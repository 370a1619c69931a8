/*
 * Runs a text script against the built game. Each line that is not blank and not a comment is
 * echoed, its first word picks an action on Host or Scene, and one frame is stepped after it.
 * Scene.Build runs before the first frame and before any command. Host.QuitCalled is checked
 * before each read and ends the run the same way the end of input does.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game on the engine stand-in and passes typed input on, a line each, from the file
/// named as the argument or else standard input. Each line is followed by one frame.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // With no argument, lines come from the console until its input ends.
        TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        Scene.Build();
        Host.Frame();
        string line;
        // QuitCalled is tested before ReadLine, so once the game quits no further line is
        // consumed.
        while (!Host.QuitCalled && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            // Skipped lines jump past the trailing Host.Frame, so they cost no frame.
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            // The line is trimmed and not empty, so word[0] always exists; "tap 3 4" splits into
            // "tap" and "3 4".
            string[] word = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string rest = word.Length > 1 ? word[1] : string.Empty;
            switch (word[0])
            {
                case "wait":
                    // Seconds at 60 frames each, parsed with the invariant culture so "0.5" reads
                    // the same in any locale: "wait 0.5" gives 30 frames, plus the one after the
                    // switch.
                    int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) * 60);
                    for (int i = 0; i < frames && !Host.QuitCalled; i++)
                    {
                        Host.Frame();
                    }
                    break;
                case "tap":
                    // The rest is x then y, split on single spaces; "tap 3 4" taps at (3, 4).
                    float[] at = rest.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                    Host.Tap(at[0], at[1]);
                    break;
                case "key":
                    Host.Key(rest);
                    break;
                case "click":
                    GameObject target = Host.Find(rest);
                    if (target == null)
                    {
                        Console.WriteLine("no active object named " + rest);
                    }
                    else
                    {
                        Host.Click(target);
                    }
                    break;
                case "show":
                    Show(rest);
                    break;
                case "relaunch":
                    Scene.Build();
                    break;
                case "quit":
                    // Returns at once, without the trailing frame.
                    return;
                default:
                    Console.WriteLine("unknown line: " + line);
                    break;
            }
            // Every handled line, unknown ones included, is followed by exactly one frame.
            Host.Frame();
        }
    }

    /// <summary>
    /// Prints the object and each active object under it, then the last frame's GUI labels.
    /// </summary>
    static void Show(string name)
    {
        GameObject root = Host.Find(name);
        if (root == null)
        {
            Console.WriteLine("no active object named " + name);
            return;
        }
        // The root comes first, then the active children in the order ActiveChildren gives them.
        foreach (GameObject go in new[] { root }.Concat(Host.ActiveChildren(root)))
        {
            string text = "  " + go.name + " at " + go.transform.position;
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            if (sprite != null)
            {
                text += " sprite " + (sprite.sprite == null ? "none" : sprite.sprite.name) + " " + sprite.color;
            }
            TextMesh mesh = go.GetComponent<TextMesh>();
            if (mesh != null)
            {
                text += " text \"" + mesh.text + "\" " + mesh.color;
            }
            AudioSource audio = go.GetComponent<AudioSource>();
            if (audio != null)
            {
                text += " clip " + (audio.clip == null ? "none" : audio.clip.name) + (audio.isPlaying ? " playing" : " stopped");
            }
            Console.WriteLine(text);
        }
        Console.WriteLine("  GUI: " + string.Join(" | ", Host.Labels));
    }
}
