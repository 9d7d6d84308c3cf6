// The host's part, and no more: builds one level in code the way a scene holds it, with the real
// scripts, then plays it on the stand-in loop for the seconds given, holding the inputs given.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Inputs are set before Build, so they are already held when each script's Awake and Main run as
/// Build adds it.
/// </summary>
static class Program
{
    static int Main(string[] args)
    {
        // The first argument is the play time in seconds, read with the invariant culture so "2.5"
        // parses on any machine; a missing, unreadable or negative value prints usage and exits
        // with 2.
        if (args.Length == 0 || !float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
            return Usage();
        // The scene is reset before any input is set, because NewScene also resets Input and would
        // drop values set earlier.
        Engine.NewScene();
        for (int i = 1; i < args.Length; i++)
        {
            // Each later argument is NAME or NAME=VALUE, and a bare name holds 1; "=1", "a=1=2",
            // "a=" and "a=x" print usage.
            var input = args[i].Split('=');
            float value = 1;
            if (input[0] == "" || input.Length > 2 || (input.Length == 2 && !float.TryParse(input[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value)))
                return Usage();
            Input.Set(input[0], value);
        }

        var creature = Build();
        var health = (Health)creature.GetComponent(typeof(Health));
        // Plays in chunks of at most one second and prints after each: 2.5 seconds runs 1, 1 and
        // 0.5, printing at 1.0, 2.0 and 2.5, and 0 prints nothing. The 1e-4 margin keeps float
        // error in t from adding an extra near-zero chunk.
        for (float t = 0; t < seconds - 1e-4f;)
        {
            float run = Math.Min(1, seconds - t);
            // Run turns the chunk into rounded 0.02-second frames, so 0.5 gives 25. After a quit
            // it plays nothing, but t still counts the whole chunk.
            Engine.Run(run);
            t += run;
            // The level name appears only once one has been set, since NewScene clears it to null.
            Console.WriteLine($"{t:F1} s  position {creature.transform.position}  health {health.cr:F0}" +
                (Application.loadedLevelName != null ? "  loaded " + Application.loadedLevelName : ""));
        }
        return 0;
    }

    static int Usage()
    {
        Console.Error.WriteLine("usage: dotnet run --project example -- SECONDS [INPUT[=VALUE] ...]");
        return 2;
    }

    /// <summary>
    /// Components are added in the order given, and each behaviour's Awake and Main run as it is
    /// added, so it sees only the components added before it.
    /// </summary>
    static GameObject Part(string name, Vector3 position, Vector3 scale, params Type[] parts)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        go.transform.localScale = scale;
        foreach (var part in parts)
            go.AddComponent(part);
        return go;
    }

    static T Get<T>(GameObject go) where T : Component => (T)go.GetComponent(typeof(T));

    /// <summary>The level: the creature facing +x on a long ground, a spike, then the exit.</summary>
    static GameObject Build()
    {
        var one = new Vector3(1, 1, 1);
        var creature = Part("Creecher", new Vector3(0, 0.5f, 0), one, typeof(Rigidbody), typeof(Collider), typeof(Animator), typeof(CreecherControl), typeof(Health));
        creature.tag = "Player";
        // A yaw of 90 degrees turns the object's forward, +z, to +x.
        creature.transform.localEulerAngles = new Vector3(0, 90, 0);
        // The skin starts at the creature's position, and setting parent keeps the world position,
        // so its local position ends at zero.
        Part("CreecherScin", creature.transform.position, one, typeof(Renderer)).transform.parent = creature.transform;
        // The feet are placed in world space, 1 below the creature's centre at y 0.5; once
        // parented, their local offset is (0, -1, 0).
        var feet = Part("Feet", new Vector3(0, -0.5f, 0), new Vector3(0.5f, 0.4f, 0.5f), typeof(Collider), typeof(CreecherBodypart));
        feet.tag = "Player";
        Get<Collider>(feet).isTrigger = true;
        feet.transform.parent = creature.transform;
        // Prefab takes the dead body out of the scene. It then serves only as a template to clone,
        // and Find and tag searches skip it.
        Get<Health>(creature).deadBody = Engine.Prefab(new GameObject("DeadCreecher")).transform;
        Get<Health>(creature).guiGameObject = new GameObject("GUI");

        var camera = Part("Main Camera", Vector3.zero, one, typeof(Camera), typeof(CameraControl));
        camera.tag = "MainCamera";
        Get<CameraControl>(camera).target = creature.transform;

        Part("Ground", new Vector3(20, -0.5f, 0), new Vector3(60, 1, 2), typeof(Collider));
        Part("LevelStart", Vector3.zero, one, typeof(AudioSource), typeof(StartGravetyDirection));

        // The spike at x 5 and the exit at x 12 lie ahead along +x, the way the creature faces.
        var spike = Part("Spike", new Vector3(5, 0, 0), new Vector3(1, 2, 2), typeof(Collider), typeof(SpikeDamage));
        Get<Collider>(spike).isTrigger = true;
        var exit = Part("Exit", new Vector3(12, 1, 0), new Vector3(1, 4, 2), typeof(Collider), typeof(NextLevelTriger));
        Get<Collider>(exit).isTrigger = true;
        Get<NextLevelTriger>(exit).levelswitch = "level2";
        Get<NextLevelTriger>(exit).fade = new GameObject("Fade");
        return creature;
    }
}
