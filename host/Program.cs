// Console host: loads the game's scenes and plays them from typed commands, one a line.
// Game time passes only through commands, in frames of 0.02 s.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Every command advances the game by whole frames of this length, and 0.02 s also matches
    /// Unity's default fixed timestep.
    /// </summary>
    const float Frame = 0.02f;

    static void Main()
    {
        // Scenes must be registered before Load, because Load looks up its builder by build index.
        Scenes.Register();
        Engine.Load(0);
        // One frame runs Start on the menu's scripts before the first command is read.
        Engine.Step(Frame);
        string line;
        // Input stops at end of input, at a line reading quit, or once the engine's quit flag is
        // set.
        while (!Engine.Quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Each command is echoed so that the output reads as a transcript.
            Console.WriteLine("> " + line);
            try
            {
                // Script methods called through reflection throw TargetInvocationException, so the
                // handler prints its inner exception. Other errors, such as a missing argument,
                // are printed as they are.
                Do(line);
            }
            catch (Exception e)
            {
                // As Unity does, a failing script call is logged and the game goes on.
                Console.WriteLine(e.InnerException ?? e);
            }
        }
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    // click Type.method [arg] | tap [x y] | tilt x y | key Escape | wait seconds | screen
    public static void Do(string line)
    {
        // A blank line gives an empty array, so FirstOrDefault returns null and the help text is
        // printed.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case "click":
                // A word without a dot throws here, and Main reports it.
                string[] name = w[1].Split('.');
                // The type is looked up by its name in the assembly that holds GameManager, so
                // only that assembly's types can be clicked.
                Type type = typeof(GameManager).Assembly.GetType(name[0]);
                MethodInfo method = type?.GetMethod(name[1]);
                // Only a component on an active object is found, so a button on a hidden panel
                // cannot be clicked.
                UnityEngine.Object target = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
                if (method == null || !target)
                {
                    Console.WriteLine("nothing to click: " + w[1]);
                    break;
                }
                // Every parameter receives the same third word, converted to the parameter's type,
                // so "click X.M 3" passes 3 to an int parameter. A method without parameters
                // ignores the word, and a missing word throws.
                method.Invoke(target, method.GetParameters().Select(p => Convert.ChangeType(w[2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                break;
            case "tap":
                // With no coordinates the tap lands at the screen centre, using integer halves of
                // the width and height.
                Vector2 at = w.Length > 2 ? new Vector2(Number(w[1]), Number(w[2])) : new Vector2(Screen.width / 2, Screen.height / 2);
                // The touch begins on one frame and ends on the next, and the Step at the end of
                // Do runs once more after the release.
                Input.SetTouch(TouchPhase.Began, at);
                Engine.Step(Frame);
                Input.SetTouch(TouchPhase.Ended, at);
                break;
            case "tilt":
                Input.gyro.rotationRateUnbiased = new Vector3(Number(w[1]), Number(w[2]), 0);
                break;
            case "key":
                Input.SetKeyUp(Enum.Parse<KeyCode>(w[1]));
                break;
            case "wait":
                // The loop runs round(s / Frame) − 1 frames, and the Step after the switch adds
                // the last one. "wait 1" gives 49 + 1 = 50 frames. "wait 0.01" rounds 0.5 to 0 and
                // still runs one frame.
                for (int i = (int)Math.Round(Number(w[1]) / Frame); i > 1; i--) Engine.Step(Frame);
                break;
            case "screen":
                // One frame runs first, so the printout shows the state after the previous command
                // has taken effect. The return skips the final Step.
                Engine.Step(Frame);
                Screenshot();
                return;
            default:
                Console.WriteLine("commands: click Type.method [arg], tap [x y], tilt x y, key Escape, wait seconds, screen, quit");
                // Unknown commands return without stepping, so they do not advance game time.
                return;
        }
        Engine.Step(Frame);
    }

    static void Screenshot()
    {
        // Engine.Objects is a copy, and only objects active in the hierarchy are printed.
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            Text text = o.GetComponent<Text>();
            Image image = o.GetComponent<Image>();
            // Newlines are escaped so that each object stays on one output line.
            if (text) Console.WriteLine("  " + o.name + ": \"" + text.text.Replace("\n", "\\n") + "\"");
            // The fill amount is printed with two decimals, and "(off)" marks a disabled Image
            // component.
            if (image) Console.WriteLine("  " + o.name + ": image " + image.color + " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + (image.enabled ? "" : " (off)"));
            // In the game scene only the bird prototypes and their copies carry a
            // CircleCollider2D, so this line lists them with their tag and world position.
            if (o.GetComponent<CircleCollider2D>()) Console.WriteLine("  " + o.name + " (" + o.tag + ") at " + o.transform.position);
        }
        gunrotate gun = UnityEngine.Object.FindObjectOfType<gunrotate>();
        if (gun) Console.WriteLine("  aim: " + gun.TargetPoint.position);
    }
}
