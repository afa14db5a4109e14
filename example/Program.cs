// The example does the engine's part: it builds in code the scene that the scripts expect, runs
// the first frame, then runs one frame a typed line (see the README for the commands).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameScene
{
    // The star map, row 0 at the top: '.' is open space, '#' an asteroid, '*' a star.
    private static readonly string[] Map =
    {
        "...........",
        "....#......",
        "..#....*...",
        "...........",
        "......#....",
        "..*........",
    };

    /// <summary>
    /// Build fills these so that the example and the tests can drive picks and read back the ship,
    /// the gauges, the welcome screen and both panels.
    /// </summary>
    public GameObject WelcomeScreen;
    public ShipManager Ship;
    public SymbolSelect Symbols;
    public GameObject[] SymbolButtons;
    public Image[] PlayerSlots;
    public Image[] AlienSlots;

    /// <summary>Empties the scene and builds the game's, with this many displays connected.</summary>
    public static GameScene Build(int displays)
    {
        // RunFrame calls scripts on every active object in the engine's list, so without this
        // clear a second Build would keep the previous scene's scripts running.
        Engine.Reset();
        // Fresh, inactive displays each time, so activations from an earlier scene don't carry
        // over. A negative count makes Enumerable.Range throw.
        Display.displays = Enumerable.Range(0, displays).Select(_ => new Display()).ToArray();
        var scene = new GameScene();
        // All ten slots share this sprite, and its name is what the example prints and the tests
        // compare for an empty slot.
        var blank = new Sprite { name = "blank" };

        var manager = new GameObject("Game Manager");
        manager.AddComponent<DisplayScript>();
        scene.Symbols = manager.AddComponent<SymbolSelect>();

        var panel = new GameObject("Instructions Panel");
        panel.AddComponent<InstructionPanelManager>().BlankSprite = blank;
        scene.PlayerSlots = Slots(panel, blank);
        var alienPanel = new GameObject("Alien Instructions Panel");
        alienPanel.AddComponent<AlienInstructionManager>().BlankSprite = blank;
        scene.AlienSlots = Slots(alienPanel, blank);

        // This order fixes the command numbers: pick 1 is circle and pick 4 is cross.
        scene.SymbolButtons = new[] { "circle", "triangle", "square", "cross" }.Select(name =>
        {
            var button = new GameObject(name + " button");
            button.AddComponent<Image>().sprite = new Sprite { name = name };
            return button;
        }).ToArray();

        var starMap = new GameObject("Star Map");
        var tiles = Child(starMap, "Tiles");
        tiles.AddComponent<RectTransform>().rect = new Rect { width = 1100, height = 600 };
        tiles.AddComponent<GridLayoutGroup>().cellSize = new Vector2(100, 100);
        // Tiles are added row by row, left to right, so the tile at row r, column c is child r *
        // 11 + c of Tiles; the star at row 2, column 7 is child 29.
        for (int r = 0; r < Map.Length; r++)
        {
            for (int c = 0; c < Map[r].Length; c++)
            {
                var kind = Map[r][c];
                var tile = Child(tiles, "Tile " + r + "," + c).AddComponent<TileObject>();
                tile.Collidable = kind != '.';
                tile.Damage = kind == '*' ? 50 : kind == '#' ? 10 : 0;
                tile.Name = kind == '*' ? "Star" : kind == '#' ? "Asteroid" : "Space";
            }
        }

        var shipObject = Child(starMap, "Ship");
        // The tests' expected positions count from this start in steps of 100.
        shipObject.transform.localPosition = new Vector3(-500, 100, 0);
        scene.Ship = shipObject.AddComponent<ShipManager>();
        scene.Ship.StarMap = starMap;
        scene.Ship.Tiles = tiles;
        scene.Ship.Fuel = Gauge("Fuel");
        scene.Ship.Damage = Gauge("Damage");

        scene.WelcomeScreen = new GameObject("Welcome Screen");
        scene.WelcomeScreen.AddComponent<StartingCommsManager>();
        var input = new GameObject("Alien Input").AddComponent<AlienInputManager>();
        input.welcomeScreen = scene.WelcomeScreen;
        input.Ship = scene.Ship;
        return scene;
    }

    /// <summary>
    /// SetParent also records the child under its parent, and GetComponentsInChildren and the
    /// active-in-hierarchy check follow that record.
    /// </summary>
    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    private static Image[] Slots(GameObject panel, Sprite blank) =>
        Enumerable.Range(1, 5).Select(i =>
        {
            var slot = Child(panel, "Slot " + i).AddComponent<Image>();
            slot.sprite = blank;
            return slot;
        }).ToArray();

    private static Slider Gauge(string name)
    {
        var slider = new GameObject(name).AddComponent<Slider>();
        // Fuel and damage both start at 100; in the tests each move takes 5 fuel and an asteroid
        // takes 10 damage.
        slider.value = 100;
        return slider;
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        // Two displays unless the first argument gives a count, which int.Parse requires to be a
        // whole number.
        var scene = GameScene.Build(args.Length > 0 ? int.Parse(args[0]) : 2);
        Engine.RunFrame();
        // Displays are numbered from 1, so if only the second of two is active this prints 2.
        var active = Enumerable.Range(0, Display.displays.Length).Where(i => Display.displays[i].active);
        Console.WriteLine("displays activated: " + (active.Any() ? string.Join(", ", active.Select(i => i + 1)) : "none"));

        string line;
        // Input ends at the word quit or at end of stream, where ReadLine gives null and ?. skips
        // Trim.
        while ((line = Console.ReadLine()?.Trim()) != null && line != "quit")
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // For example, pick 3 chooses SymbolButtons[2], the square. Numbers outside 1 to 4
            // change nothing.
            if (words.Length == 2 && words[0] == "pick" && int.TryParse(words[1], out var n) &&
                n >= 1 && n <= scene.SymbolButtons.Length)
                scene.Symbols.ChooseImage(scene.SymbolButtons[n - 1]);
            else if (line == "send")
                scene.Symbols.SendTransmission();
            else if (line == "clear")
                scene.Symbols.Clear();

            // A line made only of w, a, s, d and e presses each letter as a key: wd holds W and D
            // in one frame, and dd is one D once RunFrame puts the keys in a set. An empty line
            // gives no keys, and so do pick, send and clear.
            var keys = line == "esc" ? new[] { KeyCode.Escape }
                : line.All("wasde".Contains) ? line.Select(c => Enum.Parse<KeyCode>(char.ToUpper(c).ToString())).ToArray()
                : new KeyCode[0];
            // A frame runs after every line, whether or not it was a command.
            Engine.RunFrame(keys);

            var position = scene.Ship.transform.localPosition;
            Console.WriteLine($"ship ({position.x}, {position.y}, {position.z})  fuel {scene.Ship.Fuel.value}  " +
                $"damage {scene.Ship.Damage.value}  welcome screen {(scene.WelcomeScreen.activeSelf ? "shown" : "hidden")}");
            Console.WriteLine("instructions: " + string.Join(" ", scene.PlayerSlots.Select(s => s.sprite.name)));
            Console.WriteLine("alien panel:  " + string.Join(" ", scene.AlienSlots.Select(s => s.sprite.name)));
        }
    }
}
