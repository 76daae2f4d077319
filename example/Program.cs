// Does Unity's part for the scripts: builds the scenes in code, runs the frames with the input
// that the commands give, and prints what the scripts did.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Fills the builders. LoadScene only records the name, and the next frame clears the scene and
// runs the builder at its end, so the first Print already shows the menu.
Scenes.Register();
SceneManager.LoadScene("menu");
Engine.Frame();
Scenes.Print();
// Stops when the quit button calls Application.Quit or when input ends, whichever comes first.
for (string line; !Application.quitAsked && (line = Console.ReadLine()) != null;)
{
    // Appending an empty word keeps words[0] and words[1] defined. A blank line gives [""] and
    // falls to the help text, and "wait" alone gives ["wait", ""].
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
    // A missing or non-numeric count means 1, so "left" and "left x" both hold for one frame. Zero
    // or a negative number runs no frames.
    int count = int.TryParse(words.ElementAtOrDefault(1), out var n) ? n : 1;
    // Null in level1, which has no ButtonScripts. It is looked up again on each line because a
    // command can change the scene.
    var buttons = Engine.All<ButtonScripts>().FirstOrDefault();
    switch (words[0])
    {
        case "left": Scenes.Hold(count, -1, 0); break;
        case "right": Scenes.Hold(count, 1, 0); break;
        case "up": Scenes.Hold(count, 0, 1); break;
        case "down": Scenes.Hold(count, 0, -1); break;
        case "wait": Scenes.Hold(count, 0, 0); break;
        case "attack": Engine.Frame(0, 0, KeyCode.Mouse0); break;
        // The guard covers all three names and must come before the plain cases. Continue skips
        // the Print.
        case "start" or "restart" or "quit" when buttons == null:
            Console.WriteLine("this scene has no buttons");
            continue;
        // The extra frame loads the scene the button asked for, so Print shows the new scene.
        case "start": buttons.StartButton(); Engine.Frame(); break;
        case "restart": buttons.RestarButton(); Engine.Frame(); break;
        case "quit": buttons.QuitButton(); Engine.Frame(); break;
        default:
            Console.WriteLine("commands: left|right|up|down [N], attack, wait N, start, restart, quit");
            continue;
    }
    Scenes.Print();
}
Console.WriteLine(Application.quitAsked ? "quit" : "end of input");

/// <summary>The scenes, as the editor would have laid them out.</summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.builders["menu"] = () => new GameObject("menu").Add<ButtonScripts>();
        SceneManager.builders["death"] = () => new GameObject("death").Add<ButtonScripts>();
        SceneManager.builders["level1"] = Level1;
    }

    static void Level1()
    {
        var player = new GameObject("player") { tag = "Player" };
        var animator = player.Add<Animator>();
        var audio = player.Add<AudioSource>();
        player.Add<Collider2D>(("radius", 0.5f));
        var script = player.Add<Player>(("dmg", 25));
        player.Add<PlayerMovement>(("speed", 5f), ("animator", animator));
        // The attack is measured around the player's own transform, with size 1.5.
        player.Add<AttackHandler>(("hitbox", player.transform), ("size", 1.5f), ("animator", animator), ("Audio", audio));
        HealthBar(player);

        AddCrow(new GameObject("crow"), script).transform.position = new Vector3(8, 0);
        var cave = new GameObject("cave");
        cave.transform.position = new Vector3(4, 9);
        // The prefab crow (second argument true) stays out of Engine.objects. Its Crow already
        // holds the scene player, and Instantiate keeps that reference because it remaps only the
        // original's own object and components.
        var spawner = cave.Add<Spawner>(("thingToSpawn", AddCrow(new GameObject("crow", true), script)), ("numberOfSpawnables", 3));
        Zone("trigger", 4, 5).Add<Trigger>(("spawners", new List<Spawner> { spawner }));
        Zone("die", 0, -6).Add<Die>();
    }

    static GameObject AddCrow(GameObject crow, PlayerTemplate player)
    {
        crow.Add<Collider2D>(("radius", 0.5f));
        // Field names must match the script's fields exactly, spelling included, or First throws
        // when the component is added.
        crow.Add<Crow>(("player", player), ("dmg", 10), ("hitbox", crow.transform), ("size", 3f), ("frequency", 1.5f), ("auudio", crow.Add<AudioSource>()));
        HealthBar(crow);
        return crow;
    }

    static void HealthBar(GameObject entity) => entity.Add<HealthBarSystem>(("Healthbar", entity.Add<Image>()), ("entity", entity));

    static GameObject Zone(string name, float x, float y)
    {
        var zone = new GameObject(name);
        zone.transform.position = new Vector3(x, y);
        // isTrigger makes Engine send OnTriggerEnter2D both to this zone's scripts and to those of
        // any collider that comes within reach.
        zone.Add<Collider2D>(("radius", 1.5f), ("isTrigger", true));
        return zone;
    }

    /// <summary>Holds the axes for that many frames.</summary>
    public static void Hold(int frames, float horizontal, float vertical)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(horizontal, vertical);
    }

    public static void Print()
    {
        Console.WriteLine("scene " + SceneManager.active);
        // Only the player and the crows are damageable here, and each of them has an Image and an
        // AudioSource, which this line needs.
        foreach (var o in Engine.objects)
            if (o.GetComponent<IDamageable>() is IDamageable d)
            {
                var p = o.transform.position;
                var line = $"  {o.name} at ({p.x:0.##}, {p.y:0.##}) health {d.health}/{d.maxHealth} bar {o.GetComponent<Image>().rectTransform.localScale.x:0.##} sound {o.GetComponent<AudioSource>().plays}";
                if (o.GetComponent<Animator>() is Animator a)
                    line += $" Speed {a.parameters.GetValueOrDefault("Speed")} attack {a.parameters.GetValueOrDefault("attack")}";
                Console.WriteLine(line);
            }
    }
}
