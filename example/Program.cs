// The host's part, which Unity plays for the game: builds scene 0 (the menu) and scene 1 (the game) in
// code, as the Unity scenes would hold them, runs their frames on the stand-in in stubs/ and takes
// typed commands, one a line: space, left S, right S (hold the arrow S seconds), wait S, and move X Z,
// the stand-in for the first-person controller that carries the hider in the Unity scene.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Start();
Console.WriteLine(Scenes.Status());
for (string line; (line = Console.ReadLine()) != null;) {
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
    switch (words.Length == 0 || numbers.Any(float.IsNaN) ? "" : words[0] + numbers.Length) {
        case "space0":
            Input.keyDown = "space";
            Engine.Frame();
            break;
        case "left1":
        case "right1":
            Input.horizontal = words[0] == "left" ? -1 : 1;
            Engine.Run(numbers[0]);
            Input.horizontal = 0;
            break;
        case "wait1":
            Engine.Run(numbers[0]);
            break;
        case "move2":
            var hider = GameObject.FindWithTag("Player");
            if (hider != null)
                hider.transform.position = new Vector3(numbers[0], 0, numbers[1]);
            Engine.Frame();
            break;
        default:
            Console.WriteLine($"unknown command '{line}': space, left S, right S, wait S or move X Z");
            continue;
    }
    Console.WriteLine(Scenes.Status());
}

public static class Scenes
{
    public static void Start() => Engine.Start(Menu, Game);

    public static string Status()
    {
        var cameras = Engine.scene.Select(g => g.camera).Where(c => c != null && c.enabled).Select(c => c.gameObject.name);
        var hider = GameObject.FindWithTag("Player");
        var ayala = GameObject.FindWithTag("Ayala");
        return $"time {Time.time:0.00}, level {Application.loadedLevel}, cameras [{string.Join(", ", cameras)}], "
            + $"lepers {GameObject.FindGameObjectsWithTag("HiderEnemy").Length}, "
            + $"hider {(hider == null ? "none" : $"at {hider.transform.position.x:0.##} {hider.transform.position.z:0.##}")}, "
            + $"heading {(ayala == null ? "none" : $"{(ayala.transform.rotation.eulerAngles.y % 360 + 360) % 360:0.#}")}";
    }

    static void Menu() => new GameObject("Menu").AddComponent<MainMenu>();

    static GameObject Make(string name, string tag, float x, float z, float radius = 0)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, 0, z);
        if (radius > 0)
            made.AddComponent<Collider>().radius = radius;
        return made;
    }

    /// <summary>A prefab: an object kept out of the scene, for Instantiate to copy.</summary>
    static GameObject Prefab(GameObject made)
    {
        GameObject.Destroy(made);
        return made;
    }

    static void Game()
    {
        var bl = Make("BL", "BL", 0, -45);
        var logic = bl.AddComponent<zalrenoBL>();
        logic.nCurrState = 1;
        logic.cameraAyala = Make("Ayala Camera", "MainCamera", 0, 0).AddComponent<Camera>();
        logic.cameraHider = Make("Hider Camera", "Untagged", 0, -45).AddComponent<Camera>();
        var hider = Make("Hider", "Player", 0, 0, 0.5f);
        hider.AddComponent<abjHiderPlayer>();
        logic.hiderPlayer = Prefab(hider);
        var ayalaRound = bl.AddComponent<zalrenoBLAyala>();
        bl.AddComponent<zalrenoBLHider>();

        var ayala = Make("Ayala", "Ayala", 0, 0, 1);
        var input = ayala.AddComponent<zalrenoInput>();
        input.nSpeed = 90;
        input.boom = Prefab(Make("Boom", "Untagged", 0, 0));
        input.boomOrigin = ayala.transform;
        ayala.AddComponent<zalrenoAyalaEnemy>();
        var winScreen = Make("WinScreenAyala", "Untagged", 0, 0);
        winScreen.AddComponent<GUIText>();
        winScreen.AddComponent<galvivelWinScreen>();
        Make("Lose Camera", "LoseCamera", 0, 0).AddComponent<Camera>().enabled = false;

        // Path i runs north, east, south or west: from spawner i, 60 units out, to its node 1, 40 out and
        // so beyond Ayala's 35-unit shots, and on to its last node at the centre, into Ayala. The
        // spawners take turns, a leper every half second from 1 s to 8.5 s.
        var leper = Make("Leper", "HiderEnemy", 0, 0, 0.5f);
        leper.AddComponent<zalrenoHider>();
        Prefab(leper);
        float[] xs = { 0, 1, 0, -1 }, zs = { 1, 0, -1, 0 };
        var times = new float[4][];
        ayalaRound.arrSpawners = new zalrenoSpawner[4];
        for (int i = 0; i < 4; i++) {
            var spawner = ayalaRound.arrSpawners[i] = Make("Spawner " + i, "spawner_" + i, 60 * xs[i], 60 * zs[i]).AddComponent<zalrenoSpawner>();
            spawner.hiderInstance = leper;
            spawner.nSpwnPathID = i;
            times[i] = new[] { 1 + i / 2f, 3 + i / 2f, 5 + i / 2f, 7 + i / 2f };
            Make("Node " + i + "_1", "pathNode_" + i + "_1", 40 * xs[i], 40 * zs[i], 0.5f).AddComponent<SpawnPointData>();
            Make("Node " + i + "_2", "pathNode_" + i + "_2", 0, 0, 0.5f).AddComponent<SpawnPointData>().isLast = true;
        }
        ayalaRound.arrTimeCode_0 = times[0];
        ayalaRound.arrTimeCode_1 = times[1];
        ayalaRound.arrTimeCode_2 = times[2];
        ayalaRound.arrTimeCode_3 = times[3];
    }
}
