// The engine's part for the game: builds its one scene, loads it, and plays it from typed commands.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the GameManager that Build assigns, so commands and Show act on the scene loaded last.
/// </summary>
public static class Program
{
    // The GameManager of the scene loaded last.
    public static GameManager game;

    public static void Main()
    {
        // Float parsing and the printed positions use '.' as the decimal separator whatever the
        // machine's locale is.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Load();
        // The loop starts with an empty line, so the state is printed once before any input is
        // read. It ends when ReadLine returns null at the end of input.
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A blank line gives null and an unknown word matches no case, so both just print the
            // state again.
            switch (words.FirstOrDefault())
            {
                // start only works while the start screen is up, and restart only while the game
                // over or win screen is up; otherwise the command is ignored.
                case "start" when game.startScreen.activeSelf: game.StartGame(); break;
                case "restart" when game.gameOverScreen.activeSelf || game.winScreen.activeSelf: game.Restart(); break;
                // wait and click need numeric arguments: a missing word throws
                // IndexOutOfRangeException and a non-number throws FormatException, either of
                // which ends the program.
                case "wait": Wait(float.Parse(words[1])); break;
                // Targets are matched by exact position equality, so a hit needs a spawn
                // location's coordinates, e.g. "click -4 2".
                case "click": Engine.Click(new Vector2(float.Parse(words[1]), float.Parse(words[2]))); break;
            }
            Show();
        }
    }

    public static void Load()
    {
        // Build is registered first because LoadScene looks its builder up by name, and every
        // reload runs Build again.
        SceneManager.Register("Game", Build);
        SceneManager.LoadScene("Game");
    }

    public static void Wait(float seconds)
    {
        // Time moves in fixed 0.02-second frames: 0.1 rounds to 5 frames and 30.1 to 1505, while
        // anything under 0.01 runs no frame.
        for (int frames = (int)MathF.Round(seconds / .02f); frames > 0; frames--) Engine.Frame(.02f);
    }

    static void Build()
    {
        new GameObject("AudioManager").AddComponent<AudioManager>().sounds = new[] { "Pang", "Win", "Death" }
            .Select(name => new Sound { name = name, clip = new AudioClip { name = name }, volume = 1, pitch = 1 }).ToArray();
        // game is set inside Build, before Engine.Load sends Awake and Start, so those calls and
        // later commands see this scene's manager.
        game = new GameObject("GameManager").AddComponent<GameManager>();
        game.startTime = 30;
        game.spawnManager = new GameObject("SpawnManager");
        // Each screen name carries the command it accepts. Only the start screen begins active.
        game.startScreen = new GameObject("start screen (start)");
        game.gameOverScreen = Hidden("game over screen (restart)");
        game.winScreen = Hidden("win screen (restart)");
        game.scoreText = new GameObject("score").AddComponent<TextMeshProUGUI>();
        game.scoreText.text = "score: 0";
        game.timer = new GameObject("timer").AddComponent<TextMeshProUGUI>();
        game.timer.text = "30.00s";
        // The win text sits on the win screen, so Show prints it only while that screen is active.
        game.winText = game.winScreen.AddComponent<TextMeshProUGUI>();
        var spawner = game.spawnManager.AddComponent<SpawnManager>();
        spawner.spawnLocations = new Vector2[] { new(-4, 2), new(0, 2), new(4, 2), new(-2, -2), new(2, -2) };
        spawner.objects = new[] { 1, 2, -5 }.Select(points =>
        {
            // One hidden target is made for each value +1, +2 and -5. The format "+0;-0" names
            // them "target +1", "target +2" and "target -5".
            var target = Hidden("target " + points.ToString("+0;-0")).AddComponent<Bolibompa>();
            target.addedScore = points;
            target.gameManager = game.gameObject;
            target.spawnManager = game.spawnManager;
            return target.gameObject;
        }).ToArray();
    }

    static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        // Inactive objects are skipped by Engine.Live, so they get no Awake, Start, Update or
        // click until they are activated.
        hidden.SetActive(false);
        return hidden;
    }

    // Prints what the screen shows: the screens that are up, the shown texts and targets.
    static void Show()
    {
        var screens = new[] { game.startScreen, game.gameOverScreen, game.winScreen }.Where(o => o.activeSelf).Select(o => o.name);
        var texts = new[] { game.scoreText, game.timer, game.winText }.Where(t => t.enabled && t.gameObject.activeSelf).Select(t => t.text);
        var targets = game.spawnManager.GetComponent<SpawnManager>().objects.Where(o => o.activeSelf).Select(o => $"{o.name} at {o.transform.position.x} {o.transform.position.y}");
        // Screens, then texts, then targets are joined with " | ", e.g. "start screen (start) |
        // score: 0 | 30.00s | target +2 at -4 2".
        Console.WriteLine(string.Join(" | ", screens.Concat(texts).Concat(targets)));
    }
}
