// The start: plays Unity's part for the game. It builds the scenes (Scenes.cs), runs the frames,
// turns typed commands into taps, keys, touches and contacts, and shows what the screen holds.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player
{
    /// <summary>
    /// The scene builders are registered before MainMenu is requested, since loading looks names up
    /// in Engine.Scenes; the two Step calls run frames so the menu is in place before the first
    /// command.
    /// </summary>
    public Player()
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadSceneAsync("MainMenu");
        Engine.Step();
        Engine.Step();
    }

    static void Main()
    {
        var player = new Player();
        Console.WriteLine("commands: click NAME, key NAME, touch ID PHASE X Y, hit A B, enter A B, leave A B, wait SECONDS, show [NAME], prefs, quit");
        string line;
        // The loop also stops when the game sets Engine.Quit, as Application.Quit does, or when
        // input ends.
        while (!Engine.Quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            player.Run(line);
    }

    /// <summary>Runs one typed command, then one frame; wait runs its own frames.</summary>
    public void Run(string line)
    {
        // Each case checks the word count, so a command with too few or too many words falls to
        // the default case.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                case "click" when w.Length == 2:
                    Find(w[1]).SendMessage("OnClick");
                    break;
                case "key" when w.Length == 2:
                    // An unknown key name throws FormatException, which the catch below prints as
                    // "can't read".
                    Engine.Keys.Add(Enum.TryParse<KeyCode>(w[1], out var key) ? key : throw new FormatException());
                    break;
                case "touch" when w.Length == 5:
                    // For example "touch 0 Began 120 300" adds finger 0, phase Began, at screen
                    // point (120, 300).
                    Engine.Touches.Add(new Touch { fingerId = int.Parse(w[1]), phase = Enum.TryParse<TouchPhase>(w[2], out var phase) ? phase : throw new FormatException(), position = new Vector2(Number(w[3]), Number(w[4])) });
                    break;
                case "hit" when w.Length == 3:
                    Contact(w[1], w[2], "OnCollisionEnter");
                    break;
                case "enter" when w.Length == 3:
                    Contact(w[1], w[2], "OnTriggerEnter");
                    break;
                case "leave" when w.Length == 3:
                    Contact(w[1], w[2], "OnTriggerExit");
                    break;
                case "wait" when w.Length == 2:
                    // The frame count is seconds divided by Engine.FrameTime, rounded: with a
                    // FrameTime of 1/60, "wait 0.5" runs 30 frames, and zero or less runs none.
                    // Returning skips the extra frame at the end.
                    for (int i = (int)Math.Round(Number(w[1]) / Engine.FrameTime); i > 0 && !Engine.Quit; i--) Engine.Step();
                    return;
                case "show" when w.Length <= 2:
                    foreach (var o in w.Length == 2 ? new[] { Find(w[1]) } : Engine.Objects) Console.WriteLine(Describe(o));
                    if (w.Length == 1) foreach (var d in Engine.Drawn) Console.WriteLine("drawn: " + d);
                    break;
                case "prefs" when w.Length == 1:
                    foreach (var p in Engine.Prefs.OrderBy(p => p.Key)) Console.WriteLine(p.Key + " = " + p.Value);
                    break;
                default:
                    // Returning here skips the frame, so a misread command never advances time.
                    Console.WriteLine("can't read: " + line);
                    return;
            }
            // Every other accepted command gets exactly one frame; a command that throws gets
            // none.
            Engine.Step();
        }
        catch (Exception e)
        {
            Console.WriteLine(e is FormatException ? "can't read: " + line : e.Message);
        }
    }

    /// <summary>
    /// The invariant culture reads "0.5" the same under any locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static GameObject Find(string name) =>
        Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new InvalidOperationException("no active object " + name);

    /// <summary>
    /// Each object gets the message with the other side as argument: a Collision wrapping it for a
    /// hit, its Collider for a trigger.
    /// </summary>
    static void Contact(string a, string b, string message)
    {
        GameObject first = Find(a), second = Find(b);
        first.SendMessage(message, Contact(second, message));
        second.SendMessage(message, Contact(first, message));
    }

    static object Contact(GameObject other, string message) =>
        message == "OnCollisionEnter" ? new Collision(other) : other.GetComponent<Collider>();

    static string Describe(GameObject o)
    {
        // Position and rotation are compared as formatted text, so an offset under 0.005 on every
        // axis counts as zero and is left out.
        string s = o.name, pos = o.transform.position.ToString(), rot = o.transform.rotation.eulerAngles.ToString();
        if (pos != "(0, 0, 0)") s += " pos " + pos;
        if (rot != "(0, 0, 0)") s += " rot " + rot;
        foreach (var c in o.GetComponents<Component>())
            switch (c)
            {
                case UILabel label: s += " text \"" + label.text + "\""; break;
                case UISprite sprite:
                    // Each channel is scaled to 0..255 and rounded, so the palette red (0.8, 0.1,
                    // 0.1) prints as 204,26,26 alpha 255.
                    Color32 c32 = sprite.color;
                    s += $" sprite \"{sprite.spriteName}\" color {c32.r},{c32.g},{c32.b} alpha {c32.a} size {sprite.width}x{sprite.height}";
                    break;
                case UIProgressBar bar: s += $" value {bar.value:0.##}"; break;
                case MeshRenderer mesh: s += $" material {mesh.material.name} {mesh.material.color}"; break;
                case Camera cam: s += $" camera {(cam.enabled ? "on" : "off")} rect {cam.rect} size {cam.orthographicSize:0.##}"; break;
            }
        return s;
    }
}
