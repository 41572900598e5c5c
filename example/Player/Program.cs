// The host: the engine's part of the game. It builds the scene (a GameObject with GameManager),
// drives the frame loop, lets the log go to the console and reads typed commands from standard
// input, one a line, until the end of input, `quit` or Application.Quit.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// The usage line printed after an unknown command; each path is handed to Engine.Find as
    /// typed, spaces included.
    /// </summary>
    private const string Help = "commands: show [path] | click <path> | drag <item path> <surface path> | "
        + "trigger <path> <other path> | key <KeyCode> | scroll <path> <rows> | net on|off | wait <seconds> | quit";

    public static int Main()
    {
        // UTF-8 output lets label text outside ASCII, such as the Chinese strings, print as it is.
        Console.OutputEncoding = Encoding.UTF8;
        // Every scene index builds the same scene: one GameObject carrying GameManager, which sets
        // up the rest of the game itself.
        Engine.SceneBuilder = index => new GameObject("GameManager").AddComponent<GameManager>();
        Engine.SceneBuilder(0);
        // One frame runs before the first command is read, so the scene has had its first update
        // when input starts.
        Engine.Step(Engine.FrameStep);

        string line;
        // Reading stops at end of input (ReadLine gives null), at `quit`, or as soon as the game
        // has asked to quit.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0)
                continue;
            // With piped input each command is echoed, so the output reads as a transcript with
            // commands between their results.
            if (Console.IsInputRedirected)
                Console.WriteLine("> " + line);
            if (line == "quit")
                break;
            // A failing command is only logged and the loop goes on to the next line.
            try
            {
                Execute(line);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            // Each command is followed by exactly one frame, so its effects show before the next
            // line is read, unless it asked to quit.
            if (!Engine.QuitRequested)
                Engine.Step(Engine.FrameStep);
        }
        return 0;
    }

    private static void Execute(string line)
    {
        // The command is the first word and the rest is trimmed; e.g. "click UI Root/btnBuy" gives
        // "click" and "UI Root/btnBuy".
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        switch (command)
        {
            case "show":
                // With no path every root is printed in turn; with a path only that subtree is
                // printed.
                if (rest.Length == 0)
                    foreach (var root in Engine.Roots.ToArray())
                        Show(root.transform, 0);
                else if (Lookup(rest) is GameObject shown)
                    Show(shown.transform, 0);
                break;
            case "click":
                // A missing object was already reported by Lookup; "not active" appears only when
                // the object exists but Click returns false.
                if (Lookup(rest) is GameObject clicked && !UICamera.Click(clicked))
                    Console.WriteLine("not active: " + rest);
                break;
            case "drag":
                if (TwoPaths(rest, out var item, out var surface) && !UICamera.Drag(item, surface))
                    Console.WriteLine("can't drag there: " + rest);
                break;
            case "trigger":
                if (TwoPaths(rest, out var target, out var other))
                    Engine.Trigger(target, other);
                break;
            case "key":
                if (Enum.TryParse(rest, true, out KeyCode key))
                    Engine.PressKey(key);
                else
                    Console.WriteLine("no such key: " + rest);
                break;
            case "scroll":
                // Rows is the last word, so the path may hold spaces: "scroll UI Root/list -3"
                // scrolls "UI Root/list" by -3.
                int last = rest.LastIndexOf(' ');
                if (last < 0 || !int.TryParse(rest.Substring(last + 1), out int rows))
                    Console.WriteLine("usage: scroll <path> <rows>");
                else if (Lookup(rest.Substring(0, last).Trim()) is GameObject view)
                    UICamera.Scroll(view, rows);
                break;
            case "net":
                // "on" sets LAN reachability, which GameManager.CheckNetWork counts as online;
                // "off" sets NotReachable.
                if (rest == "on" || rest == "off")
                    Application.internetReachability = rest == "on"
                        ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                else
                    Console.WriteLine("usage: net on|off");
                break;
            case "wait":
                // The invariant culture makes "0.5" parse the same in any locale; a negative or
                // unreadable value prints the usage line.
                if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
                    Engine.Run(seconds);
                else
                    Console.WriteLine("usage: wait <seconds>");
                break;
            default:
                Console.WriteLine("unknown command: " + command);
                Console.WriteLine(Help);
                break;
        }
    }

    /// <summary>
    /// Prints the miss and returns null, so callers' `is GameObject` tests simply skip the action.
    /// </summary>
    private static GameObject Lookup(string path)
    {
        var go = Engine.Find(path);
        if (go == null)
            Console.WriteLine("no such object: " + path);
        return go;
    }

    // Splits "<path> <path>" on the first space where both sides name objects (paths hold spaces).
    private static bool TwoPaths(string text, out GameObject first, out GameObject second)
    {
        // Reported when no split works: the whole text, or the right side of the first split whose
        // left side was found.
        string missing = text;
        // Tries each space from left to right. For "A B C", it splits at "A" | "B C" and then at
        // "A B" | "C", and stops at the first split where both sides are found.
        for (int i = text.IndexOf(' '); i > 0; i = text.IndexOf(' ', i + 1))
        {
            first = Engine.Find(text.Substring(0, i));
            second = Engine.Find(text.Substring(i + 1).Trim());
            if (first != null && second != null)
                return true;
            // Only the first split with a found left side sets the message, because later ones no
            // longer see missing equal to text.
            if (first != null && missing == text)
                missing = text.Substring(i + 1).Trim();
        }
        first = second = null;
        Console.WriteLine("no such object: " + missing);
        return false;
    }

    // One line a node, two spaces of indent a level: the name, then each label's "text", each
    // sprite's <spriteName> and each button's [button on|off]. Inactive children are left out.
    private static void Show(Transform node, int depth)
    {
        var sb = new StringBuilder(new string(' ', depth * 2)).Append(node.name);
        // An inactive node is still printed but tagged, and its children are not visited (see the
        // return below).
        if (!node.gameObject.activeInHierarchy)
            sb.Append(" (inactive)");
        foreach (var c in node.GetComponents<Component>())
        {
            if (c is UILabel label)
                sb.Append(" \"").Append((label.text ?? "").Replace("\n", "\\n")).Append('"');
            else if (c is UISprite sprite)
                sb.Append(" <").Append(sprite.spriteName).Append('>');
            else if (c is UIButton button)
                sb.Append(button.enabled && button.isEnabled ? " [button on]" : " [button off]");
        }
        Console.WriteLine(sb.ToString());
        if (!node.gameObject.activeInHierarchy)
            return;
        foreach (Transform child in node)
            if (child.gameObject.activeSelf)
                Show(child, depth + 1);
    }
}
