/*
 * Drives the game from a console. Each input line becomes a scene load, a tap, a key press, a
 * collision, a network switch or a wait. Engine frames then run, so that Start, Update, coroutines
 * and due destroys take effect. After each command the live object tree is printed, followed by
 * the stored coin total. Objects are found by name in Engine's object list, so a command can reach
 * only what the current scene built.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: reads one command a line, feeds it to the game, runs the frames and prints
/// the screen.
/// </summary>
public static class Host
{
    static void Main()
    {
        Console.WriteLine("commands: shop, level N, click NAME, key escape, hit NAME, wait SECONDS, offline, online");
        string line;
        // ReadLine gives null at the end of input, which ends the loop. An empty line still runs
        // and falls to the unknown-command branch.
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
            Console.Write(Screen());
        }
    }

    /// <summary>
    /// Carries out one command, then runs at least one frame.
    /// </summary>
    public static void Run(string line)
    {
        // The line splits into at most two parts, so an argument that contains spaces stays whole
        // as one name or number.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        // A name that matches nothing gives null. Then click and hit do nothing, but a frame still
        // runs.
        GameObject target = Find(argument);
        int frames = 1;
        switch (words[0])
        {
            case "shop":
                // Menu builds the shop inactive. Activating it here lets its behaviours start on
                // the frame that follows.
                Scenes.Menu().SetActive(true);
                break;
            case "level":
                Scenes.Level(int.Parse(argument));
                break;
            case "click":
                if (target != null)
                {
                    Engine.Click(target);
                }
                break;
            case "key" when argument == "escape":
                Engine.Press(KeyCode.Escape);
                break;
            case "hit":
                if (target != null)
                {
                    // The touched object receives the Player object as the other side of the
                    // collision. If the scene has no Player, the collision carries null.
                    Engine.Collide(target, Find("Player"));
                }
                break;
            case "wait":
                // Converts seconds into frames of 0.02 s, rounded and never below one: wait 1
                // gives 50 frames, and wait 0.005 gives 0.25, rounded to 0 and raised to 1.
                frames = Math.Max(1, (int)Math.Round(double.Parse(argument, CultureInfo.InvariantCulture) / Engine.frameTime));
                break;
            case "offline":
            case "online":
                Engine.SetReachable(words[0] == "online");
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        // Every command, even an unknown one, advances at least one frame. That is the frame on
        // which a pressed key or a new scene's Start is seen.
        for (int k = 0; k < frames; k++)
        {
            Engine.Frame();
        }
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name);
    }

    /// <summary>
    /// Every live object with its text, bar size, rotation and position, then the coins.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        // Only roots are walked, over a copied array; children are reached through Print, so each
        // object appears once, under its parent.
        foreach (GameObject root in Engine.objects.Where(o => o.transform.parent == null).ToArray())
        {
            Print(screen, root.transform, "");
        }
        screen.AppendLine("coins: " + GlobalValue.totalCoin);
        return screen.ToString();
    }

    static void Print(StringBuilder screen, Transform item, string indent)
    {
        // An inactive object is skipped together with its whole subtree, even when a child's own
        // activeSelf is still true.
        if (!item.gameObject.activeSelf)
        {
            return;
        }
        screen.Append(indent + item.name);
        Text text = item.GetComponent<Text>();
        Scrollbar bar = item.GetComponent<Scrollbar>();
        if (text != null)
        {
            screen.Append(": " + text.text);
        }
        if (bar != null)
        {
            screen.Append(": " + bar.size.ToString("0.00", CultureInfo.InvariantCulture));
        }
        if (item.eulerAngles.z != 0)
        {
            screen.Append(" rotation " + item.eulerAngles.z);
        }
        if (item.position.x != 0 || item.position.y != 0 || item.position.z != 0)
        {
            screen.Append(" at " + item.position);
        }
        screen.AppendLine();
        // Children print in the order they were parented, each level two spaces deeper than its
        // parent.
        for (int k = 0; k < item.childCount; k++)
        {
            Print(screen, item.GetChild(k), indent + "  ");
        }
    }
}
