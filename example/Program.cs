// The start: plays the engine's part. It boots the game, then reads a player's commands from
// standard input, one a line, and runs one frame after each (see README.md for the commands).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        bool quit = false;
        // Application.Quit raises quitting, so the loop stops after the command that quit without
        // reading more input; it also stops when input runs out.
        Application.quitting += () => quit = true;
        // Boot has already run the menu's first frames, so its scripts have started before the
        // first command is read.
        Scenes.Boot();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>
    /// Carries out one command, then runs a frame, and one more where it loaded a scene.
    /// </summary>
    public static void Run(string line)
    {
        // Dropping empty entries lets words be separated by several spaces; a blank line gives no
        // words, so words[0] throws and the catch below reports it.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // Any failure here, such as an unknown name, a missing word, a bad number or a message
            // no behaviour receives, is caught so one bad line does not end the run.
            Execute(words);
        }
        catch (Exception e)
        {
            Console.WriteLine("can't read \"" + line + "\": " + e.Message);
        }
        // This runs even after a failed command, so every input line moves the game on by at least
        // one frame.
        if (Engine.Frame())
            Engine.Frame();
    }

    private static void Execute(string[] words)
    {
        switch (words[0])
        {
            case "set":
                var target = Find(words[1]);
                // A Slider is tried first; an object with neither a Slider nor a Toggle gets null
                // from GetComponent, and the Toggle line throws, which Run reports.
                if (target.GetComponent<Slider>() is Slider slider)
                    slider.value = Number(words[2]);
                else
                    target.GetComponent<Toggle>().isOn = bool.Parse(words[2]);
                break;
            case "enter":
                var other = Other(words[2]);
                // The other object gets a Collider only if it has none, so repeated enter commands
                // with the same tag reuse it.
                Find(words[1]).SendMessage("OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
                break;
            case "hit":
                Find(words[1]).SendMessage("OnCollisionEnter", new Collision(Other(words[2])));
                break;
            case "drag":
                // The button and Mouse X stay set across frames until release clears them, so one
                // drag keeps acting through later waits.
                Input.MouseButton = true;
                Input.MouseX = Number(words[1]);
                break;
            case "touch":
                // Each touch command replaces all touches with a single Moved touch whose
                // horizontal delta is the number.
                Input.Touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(words[1]), 0) } };
                break;
            case "release":
                Input.MouseButton = false;
                Input.MouseX = 0;
                Input.Touches = new Touch[0];
                break;
            case "wait":
                // Counts unscaled time, so a timeScale of 0 does not stretch the wait: wait 1 at
                // the default 30 frames a second takes 1/30 off per frame, about 30 frames. A
                // scene loaded in here gets no extra frame of its own; the following frames serve.
                for (float left = Number(words[1]); left > 0; left -= Time.unscaledDeltaTime)
                    Engine.Frame();
                break;
            case "show":
                Show();
                break;
            default:
                // Any other first word names an object and the second a method on it; a third word
                // goes through Value, and SendMessage converts it to the method's parameter type.
                Find(words[0]).SendMessage(words[1], words.Length > 2 ? Value(words[2]) : null);
                break;
        }
    }

    private static GameObject Find(string name)
    {
        // Unlike GameObject.Find, inactive objects match too, so hidden panels can be addressed.
        return Engine.Objects.Find(o => o.name == name) ?? throw new ArgumentException("no object named " + name);
    }

    /// <summary>
    /// An object of the scene with that tag, or a new one that has only the tag.
    /// </summary>
    private static GameObject Other(string tag)
    {
        // A made-up object joins the loaded scene and stays until the next load.
        return Engine.Objects.Find(o => o.tag == tag) ?? new GameObject(tag) { tag = tag };
    }

    private static float Number(string word)
    {
        // Invariant culture reads 0.5 with a dot whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static object Value(string word)
    {
        // Tried in this order: true gives a bool, 3 an int, 3.5 a float; anything else makes
        // Number throw.
        if (bool.TryParse(word, out bool flag))
            return flag;
        if (int.TryParse(word, out int whole))
            return whole;
        return Number(word);
    }

    private static void Show()
    {
        // Objects are listed in the order they were created, inactive ones included.
        foreach (var o in Engine.Objects)
            Console.WriteLine(o.name + (o.activeSelf ? " on" : " off") + Describe(o));
        Console.WriteLine("timeScale " + Time.timeScale + ", audio " + (AudioListener.pause ? "paused" : "playing"));
        // Saved is sorted, so the keys come out in alphabetical order.
        Console.WriteLine("prefs " + string.Join(" ", PlayerPrefs.Saved.Select(p => p.Key + "=" + p.Value)));
    }

    private static string Describe(GameObject o)
    {
        // Only the first matching component is described, in this order, so an object with both
        // Text and Image shows its text.
        if (o.GetComponent<Text>() is Text text)
            return " text \"" + text.text + "\" alpha " + text.color.a.ToString("0.00");
        if (o.GetComponent<Image>() is Image image)
            return " fill " + image.fillAmount.ToString("0.00");
        if (o.GetComponent<Toggle>() is Toggle toggle)
            return " isOn " + toggle.isOn;
        if (o.GetComponent<Slider>() is Slider slider)
            return " value " + slider.value;
        if (o.GetComponent<AudioSource>() is AudioSource music)
            return " volume " + music.volume;
        if (o.GetComponent<Camera>() is Camera camera)
            return " fieldOfView " + camera.fieldOfView.ToString("0.0");
        return "";
    }
}
