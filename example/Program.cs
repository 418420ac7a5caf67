// The host: it stands in for the Unity player and the game's scenes. It registers a builder for
// each scene, loads Splash and reads typed commands, one a line ('#' starts a comment):
//   wait S                  run frames for S seconds
//   key NAME                press a key (a KeyCode name) for one frame
//   click X Y               press and release mouse button 0 at a screen point (a tap)
//   drag X1 Y1 X2 Y2        press at one point and release at the other a few frames later (a swipe)
//   press NAME METHOD [ARG] call METHOD, with an int, float or text argument, on the active object NAME
//   show                    print the scene's name and the volume, then each active object with a
//                           Text or Image that is not scaled to zero: its text, or its fill and sprite
//   quit                    end, as Application.Quit does
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadNow("Splash");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>Carries out one typed command.</summary>
    public static void Run(string line)
    {
        string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        float N(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "wait": Engine.Run(N(1)); break;
            case "key":
                if (!Enum.TryParse(words[1], out KeyCode key)) Console.Error.WriteLine("unknown key: " + words[1]);
                else { Engine.PressKey(key); Engine.Step(); }
                break;
            case "click": Engine.Drag(N(1), N(2), N(1), N(2), 1); Engine.Run(2 / 60f); break;
            case "drag": Engine.Drag(N(1), N(2), N(3), N(4), 5); Engine.Run(6 / 60f); break;
            case "press": Press(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null); break;
            case "show": Show(); break;
            case "quit": Application.Quit(); break;
            default: Console.Error.WriteLine("unknown command: " + words[0]); break;
        }
    }

    static void Press(string name, string method, string arg)
    {
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            Console.Error.WriteLine("no active object " + name);
            return;
        }
        object value = arg == null ? null
            : int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i
            : float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? (object)f
            : arg;
        if (value == null) target.transform.SendMessage(method);
        else target.transform.SendMessage(method, value);
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
        foreach (Graphic g in UnityEngine.Object.FindObjectsOfType<Graphic>())
        {
            Vector3 scale = g.transform.lossyScale;
            if (scale.x * scale.y == 0) continue;
            string value = g is Image image
                ? image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) + (image.sprite == null ? "" : " " + image.sprite.name)
                : ((Text)g).text;
            Console.WriteLine("  " + Path(g.transform) + ": " + value + (g.enabled ? "" : " (off)"));
        }
    }

    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}
