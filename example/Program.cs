// The start: hosts one scene in the Unity stand-in and plays it from lines of standard input, each
// run as frames of 1/30 s, and prints what each line showed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Every command steps the host in frames of this length. Frames turns seconds into a frame
    /// count with it, so "wait 1" runs 30 frames.
    /// </summary>
    const float FrameSeconds = 1f / 30;

    public static int Main(string[] args)
    {
        // Floats are parsed and printed with '.' whatever the machine's locale. This keeps "wait
        // 0.5" readable, and keeps positions printed as (1.50, 0.00, 2.00) apart from their comma
        // separators.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: example menu|GEOMETRYdash|donttouchspikes|simulator");
            return 2;
        }
        // Loading only builds the objects. The first Host.Frame then runs their Start, Update and
        // OnGUI, so the first report already lists the title screen's texts.
        Scenes.Load(args[0]);
        Host.Frame();
        Report(null);
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            // A copy of the object list taken before the line runs. Report diffs it against the
            // scene afterwards to print what was made and what was gone.
            var before = Host.scene.ToList();
            // Host.Frame carries out a LoadLevel at the end of the frame, so a rise in this
            // counter is the only sign that the line replaced the scene.
            var loads = Scenes.loads;
            Run(line);
            // A new scene shows from its first frame.
            if (Scenes.loads != loads && !Host.quit)
                Host.Frame();
            // After a reload every old object is gone, so the report names the new scene instead
            // of listing the old objects as gone.
            Report(Scenes.loads != loads ? null : before);
        }
        return 0;
    }

    // click X Y | key NAME [SECONDS] | mouse DX DY [SCROLL] | wait SECONDS | touch NAME | show NAME
    public static void Run(string line)
    {
        // Extra spaces are dropped. An empty line gives no words, so FirstOrDefault yields null
        // and the usage text is printed.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing number reads as 0, so "mouse 1 0" leaves the scroll at 0. Text that
        // float.Parse cannot read throws FormatException, which ends the program.
        float Number(int i) => words.Length > i ? float.Parse(words[i], CultureInfo.InvariantCulture) : 0;
        switch (words.FirstOrDefault())
        {
            case "click":
                // The tap lasts one frame, and only the first GUI button under it takes it.
                // Host.Frame clears it afterwards.
                Host.click = new Vector2(Number(1), Number(2));
                Host.Frame();
                break;
            case "key":
                // The default is one frame. "key up 1" holds the key for round(1 / (1/30)) = 30
                // frames, and the loop stops early once a script quits.
                for (var frame = 0; frame < Frames(words.Length > 2 ? Number(2) : FrameSeconds) && !Host.quit; frame++)
                {
                    // Host.Frame clears the held keys after each frame, so the key is added again
                    // every frame to keep it held.
                    Host.keys.Add(words[1]);
                    // The key counts as pressed only on the first frame, so GetKeyDown fires once
                    // per line. "key escape" matches KeyCode.Escape because the stub compares
                    // lowercased names.
                    if (frame == 0)
                        Host.keysDown.Add(words[1]);
                    Host.Frame();
                }
                break;
            case "mouse":
                // The host clears the axes after the frame, so a mouse move or scroll acts for a
                // single frame.
                Host.axes["Mouse X"] = Number(1);
                Host.axes["Mouse Y"] = Number(2);
                Host.axes["Mouse ScrollWheel"] = Number(3);
                Host.Frame();
                break;
            case "wait":
                // At least one frame always runs. "wait 0.1" is round(3.0) = 3 frames.
                for (var frame = 0; frame < Frames(Number(1)) && !Host.quit; frame++)
                    Host.Frame();
                break;
            case "touch":
                // The frame after the touch lets the scripts' Update and OnGUI react, so the
                // report shows the effect.
                Touch(words[1]);
                Host.Frame();
                break;
            case "show":
                // Showing runs no frame, so the game state does not move.
                Show(words[1]);
                break;
            default:
                Console.WriteLine("lines: click X Y | key NAME [SECONDS] | mouse DX DY [SCROLL] | wait SECONDS | touch NAME | show NAME");
                break;
        }
    }

    /// <summary>
    /// Rounds to the nearest frame with a floor of one. 0.5 s gives 15 frames, and 0.01 s rounds to
    /// 0 and so becomes 1, as does any negative time.
    /// </summary>
    static int Frames(float seconds) => Math.Max(1, (int) Math.Round(seconds / FrameSeconds));

    // The player meets that object, as Unity's physics would tell both.
    static void Touch(string name)
    {
        // The player is the first object tagged "jugador". The other must be the first object of
        // that name that also has a Collider.
        var player = Host.scene.Find(g => g.tag == "jugador");
        var other = Host.scene.Find(g => g.name == name && g.GetComponent<Collider>());
        if (player == null || other == null)
        {
            Console.WriteLine("nothing to touch: " + name);
            return;
        }
        // Each side gets OnTriggerEnter with the other's Collider, the player first. SendMessage
        // passes the value only to methods that take a parameter.
        player.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
        other.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        // The hit's direction is the player's current facing, so a player at rest with no rotation
        // pushes along +z.
        player.SendMessage("OnControllerColliderHit",
            new ControllerColliderHit { collider = other.GetComponent<Collider>(), moveDirection = player.transform.forward });
    }

    // The object's place and the public fields of its components, as the Inspector shows them.
    static void Show(string name)
    {
        var g = Host.scene.Find(o => o.name == name);
        if (g == null)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        Console.WriteLine($"{g.name}: position {g.transform.position} rotation {g.transform.eulerAngles}");
        // Transform is skipped because its place and rotation are already on the line above.
        foreach (var component in g.components.Where(c => !(c is Transform)))
            foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var value = field.GetValue(component);
                // A Material is printed as its mainTexture, whose ToString gives name and size.
                // The Material class itself only prints its type name.
                Console.WriteLine($"  {component.GetType().Name}.{field.Name} = {(value is Material m ? m.mainTexture : value)}");
            }
    }

    // What the line showed: a new scene, or the objects made and gone; the screen's texts; the sounds.
    static void Report(List<GameObject> before)
    {
        // A null list means a new scene: only its name is printed, with no made or gone lines.
        if (before == null)
            Console.WriteLine("scene " + Scenes.current);
        foreach (var g in before == null ? Enumerable.Empty<GameObject>() : Host.scene.Except(before))
            Console.WriteLine("made " + g.name);
        foreach (var g in before?.Except(Host.scene) ?? Enumerable.Empty<GameObject>())
            Console.WriteLine("gone " + g.name);
        // GUI.drawn still holds the texts of the last frame run. Null texts print as empty
        // entries, and padded texts are trimmed.
        Console.WriteLine("screen: " + string.Join(" | ", UnityEngine.GUI.drawn.Select(text => text?.Trim())));
        foreach (var (clip, volume) in AudioSource.played)
            Console.WriteLine($"sound {clip.name} at {volume}");
        // Clearing the list makes each one-shot sound appear in exactly one report.
        AudioSource.played.Clear();
        // Only sources whose playing clip is set are listed, through Object's implicit bool test
        // for null. Looped music therefore shows on every report while it plays.
        foreach (var source in Host.scene.SelectMany(g => g.components).OfType<AudioSource>().Where(s => s.playing))
            Console.WriteLine("music " + source.playing.name);
        if (Host.quit)
            Console.WriteLine("quit");
    }
}
