// The start: does the engine's part for the scripts. It lays out the scene they look up, then
// reads commands from standard input, one a line, until the input ends (see the README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Each frame, including every frame that wait runs, sets Time.deltaTime to this fixed 0.02 s,
    /// so wait 0.5 runs Math.Round(0.5 / 0.02) = 25 frames.
    /// </summary>
    const float FrameTime = 0.02f;

    /// <summary>
    /// ReadLine gives null only when the input ends, which ends the loop and the program; each line
    /// goes to Command unchanged.
    /// </summary>
    public static void Main()
    {
        LoadScene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// Clears the stand-in's scene, lays out the objects that the scripts look up and runs the
    /// first frame, which brings up the menu.
    /// </summary>
    public static void LoadScene()
    {
        // Empties the scene, pending destroys, coroutines, keys and click, so calling LoadScene
        // again, as every test constructor does, starts from nothing.
        Host.Clear();
        // First, so that its Start finds "Zombie (12)" before start.cs hides the zombies.
        Make("DoorOpen", 0, 0, 0, typeof(DoorOpen));
        // YouLost is set before any frame runs, so Start and OnGUI already see it; the stub's
        // Resources.Load gives null when no YouLost.png exists, and the cast keeps that null.
        Make("GUI", 0, 0, 0, typeof(start)).GetComponent<start>().YouLost = (Texture)Resources.Load("YouLost");
        // The five components share one GameObject, so each reaches the others through
        // GetComponent; this start point is where the arena test expects the player to be sent
        // back to.
        GameObject player = Make("Player", 2.36f, 2.36f, -6.9f, typeof(IDamagable), typeof(Shooter), typeof(gui), typeof(rise), typeof(CharacterController));
        player.GetComponent<IDamagable>().HP = 100;
        // MainCamera hangs on the player and Gun on the camera, so both follow the player; with no
        // rotation, Gun starts at (2.36, 2.36, -6.9) + (0, 0.8, 0) + (0.4, -0.3, 0.8) = (2.76,
        // 2.86, -6.1), and 0.4 is the local x the reload test expects it to return to.
        Child(Child(player, "MainCamera", 0, 0.8f, 0), "Gun", 0.4f, -0.3f, 0.8f);
        Make("Floor", 0, 0, 0, typeof(Fight));
        Make("BarrierDoor", -1, 0, 15, typeof(BarrierDoor));
        Make("BarrierDoor2", -10, 0, 5, typeof(BarrierDoor));
        Make("BarrierDoor3", 20, 0, 20, typeof(BarrierDoor));
        Zombie("Zombie (12)", 30, 0, 30);
        Zombie("Zombie (1)", 12, 0, -6.9f);
        // The boss is an ordinary zombie clone with summon added, placed at y -50, the arena level
        // that the teleport test expects.
        Zombie("Boss", 0, -50, 10).AddComponent<summon>();
        for (int i = 0; i < 3; i++)
        {
            // Names count from 1 and collectableIndex from 0: i = 0 gives collectable1 at (-20, 1,
            // -10) with index 0, and i = 2 gives collectable3 at (-2, 1, 14) with index 2.
            Make("collectable" + (i + 1), -20 + 9 * i, 1, -10 + 12 * i, typeof(Collectable)).GetComponent<Collectable>().collectableIndex = i;
        }
        // These objects have no components and are only found by name; the pickup test expects
        // well and music gone and music2 kept.
        Make("music", 0, 0, 0);
        Make("music2", 0, 0, 0);
        Make("well", -5, 0, 0);
        Make("lower", -7.5f, 0, -7.4f, typeof(lower));
        Make("teleport", 5, 0, 5, typeof(teleport));
        // Anything that gathers objects by the Respawn tag meets ArenaGate too, which is why the
        // F/G test keeps only objects that have ZombieAnimation.
        Make("ArenaGate", 0, -50, -5, typeof(boss_fight), typeof(boss)).tag = "Respawn";
        GameObject shulPul = Make("ShulPul", -4, -50, -8, typeof(ShulhanPulhan), typeof(Light));
        shulPul.GetComponent<Light>().enabled = false;
        Child(shulPul, "Pillar", 0, 0, 0).AddComponent<SPcol>();
        // ShulPul is not rotated, so the world rotation set here is stored unchanged as Pillar's
        // local rotation.
        shulPul.transform.FindChild("Pillar").rotation = Quaternion.Euler(-90, 0, 0);
        Make("Table", -4, -59, -8.67f, typeof(rise));
        for (int i = 1; i <= 3; i++)
        {
            Make("Diamond" + i, 2 * i, -50, 5);
        }
        // This frame runs every Start in scene order, which is creation order, before the first
        // command arrives.
        Host.Frame(FrameTime);
    }

    /// <summary>
    /// Runs one command: wait S, click X Y, hold KEY, release KEY, hit A, B, show, show NAME.
    /// </summary>
    public static void Command(string line)
    {
        // Splits at the first space only: "hit Bullet(Clone), Zombie (1)" gives "hit" and
        // "Bullet(Clone), Zombie (1)"; an empty line gives "", which does nothing.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Math.Round rounds halves to even, so wait 0.01 (0.5 frame) runs no frame,
                    // and a negative time runs none either.
                    for (int i = (int)Math.Round(Number(rest) / FrameTime); i > 0; i--)
                    {
                        Host.Frame(FrameTime);
                    }
                    break;
                case "click":
                    string[] xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    Host.Click(Number(xy[0]), Number(xy[1]));
                    // The click lasts only for the next frame, so one frame runs at once to
                    // deliver it.
                    Host.Frame(FrameTime);
                    break;
                case "hold":
                    // Key names are case-sensitive enum names; hold and release run no frame, so
                    // they take effect at the next wait or click.
                    Host.Hold(Enum.Parse<KeyCode>(rest));
                    break;
                case "release":
                    Host.Release(Enum.Parse<KeyCode>(rest));
                    break;
                case "hit":
                    string[] ab = rest.Split(',');
                    // A name cannot contain a comma; Touch runs pending Start calls and applies
                    // the destroys, but it runs no frame.
                    Host.Touch(Find(ab[0]), Find(ab[1]));
                    break;
                case "show":
                    Show(rest);
                    break;
                case "":
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("cannot do \"" + line.Trim() + "\": " + e.Message);
        }
    }

    static void Show(string name)
    {
        if (name == "")
        {
            // Lists active objects in creation order, then what OnGUI drew in the last frame.
            foreach (GameObject g in Host.Scene.Where(g => g.activeInHierarchy))
            {
                Console.WriteLine(g.name + " " + g.transform.position);
            }
            foreach ((string what, Rect rect) in Host.Drawn)
            {
                Console.WriteLine("drew " + what + " " + rect);
            }
            return;
        }
        GameObject found = Find(name);
        Console.WriteLine(found.name + " " + found.transform.position);
        // Transform is not in the stub's component list, so its fields are not printed; the
        // position line above stands in for it; only public instance fields appear, not
        // properties.
        foreach (Component c in found.GetComponents<Component>())
        {
            FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + " " + f.GetValue(c))));
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Sees only active objects; a missing one throws the ArgumentException that Command reports.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name.Trim()) ?? throw new ArgumentException("no active object named \"" + name.Trim() + "\"");

    /// <summary>
    /// The components get no Start here; Start runs at the next frame or hit.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, params Type[] components)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        foreach (Type type in components)
        {
            made.AddComponent(type);
        }
        return made;
    }

    static GameObject Child(GameObject parent, string name, float x, float y, float z)
    {
        // The child is made at the origin and given its parent before localPosition is set, so x,
        // y, z are relative to the parent.
        GameObject child = Make(name, 0, 0, 0);
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(x, y, z);
        return child;
    }

    static GameObject Zombie(string name, float x, float y, float z)
    {
        // Instantiate copies the tag and the component types but no field values, and names the
        // copy Zombie(Clone); the rename lets Find reach each zombie.
        GameObject zombie = (GameObject)GameObject.Instantiate(Resources.Load("Zombie"), new Vector3(x, y, z), Quaternion.identity);
        zombie.name = name;
        return zombie;
    }
}
