// The engine's part, done by the stand-in of stubs/: builds the scenes Menu and InGame as their scene
// files would hold them, with the scripts' fields wired as the inspector would, loads Menu, then carries
// out one command a line from standard input and prints what a person would see after a frame.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Console.WriteLine(Example.Open());
for (string line; (line = Console.ReadLine()) != null;)
    Console.WriteLine(Example.Run(line));

public static class Example
{
    public const float Step = 1 / 60f;
    public static readonly string[] skins = { "rond", "triangle", "losange", "Cinqcoter", "Sixcoter", "Septcoter", "Huitcoter", "etoile" };
    public static readonly string[] coins = { "Piece_H", "Piece_B", "Piece_G", "Piece_D" };

    // A fresh start: PlayerPrefs cleared, no ad shown, time running, the scenes registered, and the
    // first frame of Menu.
    public static string Open()
    {
        PlayerPrefs.DeleteAll();
        Advertisement.shown = 0;
        Time.timeScale = 1;
        SceneManager.scenes["Menu"] = Menu;
        SceneManager.scenes["InGame"] = InGame;
        SceneManager.LoadScene("Menu");
        Engine.Frame(Step);
        return State();
    }

    static void Menu()
    {
        var choose = new GameObject("ChooseSkin").AddComponent<ChooseSkin>();
        foreach (var skin in skins)
            Wire(choose, skin, false);
        OnClick(new GameObject("gauche"), choose.gauchePressed);
        OnClick(new GameObject("droite"), choose.droitePressed);
        var buy = new GameObject("BuySkin").AddComponent<BuySkin>();
        Wire(buy, "possede");
        Wire(Wire(buy, "pieceCount").AddComponent<PieceCount>(), "pieceUI");
        for (var i = 1; i <= 7; i++)
        {
            var choosebuy = Wire(buy, "choosebuyOBG" + i);
            OnClick(choosebuy, (Action)Delegate.CreateDelegate(typeof(Action), buy, "chooseCount" + i));
            Wire(buy, "choosebuyUI" + i, parent: choosebuy);
        }
        var play = new GameObject("play");
        OnClick(play, play.AddComponent<LoadScene>().Ingame);
    }

    static void InGame()
    {
        var player = new GameObject("Player").AddComponent<Player>();
        var select = Touchable<SkinSelect>(Wire(player, "player"), "Player");
        foreach (var skin in skins)
            Wire(select, skin, false);
        Wire(player, "TouchTo");
        Wire(player, "score");
        var spawner = Wire(player, "Spawner", false).AddComponent<Spawner>();
        spawner.HexagonPrefabRed = HexagonPrefab("HexagonPrefabRed");
        spawner.HexagonPrefabOrange = HexagonPrefab("HexagonPrefabOrange");
        var spawnPiece = Wire(player, "SpawnPiece", false).AddComponent<PieceInGame>();
        foreach (var coin in coins)
            Touchable<PiecePrefab>(Wire(spawnPiece, coin, false));
        var gameOver = Wire(player, "GameOver", false);
        var score = gameOver.AddComponent<Score>();
        Wire(score, "score");
        Wire(score, "Record");
        var menuPause = new GameObject("MenuPause").AddComponent<MenuPause>();
        var pub = menuPause.gameObject.AddComponent<PubScript>();
        var load = gameOver.AddComponent<LoadScene>();
        OnClick(new GameObject("replay", gameOver), (Action)pub.Pub + load.Ingame);
        OnClick(new GameObject("menu", gameOver), load.Menu);
        OnClick(new GameObject("pause", menuPause.gameObject), menuPause.pause);
        OnClick(new GameObject("reprendre", menuPause.gameObject), menuPause.reprendre);
        OnClick(new GameObject("MenuPrincipale", menuPause.gameObject), menuPause.MenuPrincipale);
    }

    // A hexagon: its Rigidbody2D and Hexagon at the root, and two parts tagged "Hexagon": the gap that
    // scores and the wall that ends the round.
    static GameObject HexagonPrefab(string name)
    {
        var root = new GameObject(name).AsPrefab();
        root.AddComponent<Hexagon>().rb = root.AddComponent<Rigidbody2D>();
        Touchable<InObjectScore>(new GameObject("Gap", root), "Hexagon");
        Touchable<InObjectDeath>(new GameObject("Wall", root), "Hexagon");
        return root;
    }

    // Makes the object that a script's field holds, named after the field, and sets the field to it, or
    // to its text for a text field.
    static GameObject Wire(Component owner, string field, bool active = true, GameObject parent = null)
    {
        var info = owner.GetType().GetField(field);
        var obj = new GameObject(field, parent ?? owner.gameObject, active);
        info.SetValue(owner, info.FieldType == typeof(TextMeshProUGUI) ? obj.AddComponent<TextMeshProUGUI>() : obj);
        return obj;
    }

    static void OnClick(GameObject obj, Action action) => obj.AddComponent<Button>().onClick = action;

    // A collider, so that contacts reach the script.
    static T Touchable<T>(GameObject obj, string tag = "Untagged") where T : Component, new()
    {
        obj.tag = tag;
        obj.AddComponent<Collider2D>();
        return obj.AddComponent<T>();
    }

    // Carries out one command, runs a frame, or S seconds of them, and returns the state line. A command
    // that can't be carried out returns one line that says so, and nothing else happens.
    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var found = words.Skip(1).Select(GameObject.Find).ToArray();
        if (words.Length > 1 && words[0] is "click" or "hit" && found.Contains(null))
            return $"no active object {words[Array.IndexOf(found, null) + 1]} in {SceneManager.loaded}";
        switch (words.FirstOrDefault())
        {
            case "click" when words.Length == 2 && found[0].GetComponent<Button>() is Button button:
                button.onClick();
                break;
            case "tap" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var x):
                Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = new Vector2(x, 0) });
                break;
            case "hit" when words.Length == 3:
                Engine.Contact(found[0], found[1]);
                break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                for (var frames = Math.Round(seconds / Step); frames > 1; frames--)
                    Engine.Frame(Step);
                break;
            default:
                return $"cannot do '{line}': the commands are click BUTTON, tap X, hit A B, wait SECONDS";
        }
        Engine.Frame(Step);
        return State();
    }

    // The scene, every active object by name (a text with its value, copies of a hexagon counted), the
    // shape's z rotation, the time scale and the ads shown.
    public static string State()
    {
        var copies = SceneManager.roots.Where(o => o.name.EndsWith("(Clone)")).ToList();
        var shown = Engine.Walk(SceneManager.roots.Except(copies))
            .Select(o => o.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text ? $"{o.name}={text.text}" : o.name);
        var shape = GameObject.Find("Player")?.GetComponent<Player>().player.transform.eulerAngles.z;
        return $"{SceneManager.loaded} | {string.Join(" ", shown)} | hexagons {copies.Count(o => o.activeSelf)}"
            + $" | rotation {shape?.ToString("0.##", CultureInfo.InvariantCulture) ?? "-"}"
            + $" | timeScale {Time.timeScale.ToString(CultureInfo.InvariantCulture)} | ads {Advertisement.shown}";
    }
}
