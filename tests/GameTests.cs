/*
 * Drives the game through the example's scenes and text commands and checks what a player would
 * see: the shown objects, the labels, the shape's angle, the time scale, the ad count and the
 * values saved in PlayerPrefs. Each test starts from Example.Open, issues commands through Do,
 * which runs Example.Run, and then reads the resulting state. Round plays a whole round, from its
 * first tap to touching a wall, for the scoring, record and ad tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// The game driven through the example's scenes and commands. The stand-ins' state is static, as
// Unity's is, so every test is in this one class, run one at a time, each from a fresh start.
public class GameTests
{
    /// <summary>
    /// Price of each skin, indexed like Example.skins; index 0 is rond, which is owned from the
    /// start.
    /// </summary>
    static readonly int[] prices = { 0, 50, 100, 150, 200, 300, 350, 500 };

    public GameTests() => Example.Open();

    /// <summary>
    /// Fails the test when Run rejects a command as unknown or malformed; any other reply is passed
    /// over.
    /// </summary>
    static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Assert.DoesNotContain("cannot do", Example.Run(command));
    }

    /// <summary>
    /// GameObject.Find only sees objects active in the hierarchy of the loaded scene, so a hidden
    /// object counts as not shown.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    static T Script<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    static string[] ShownOf(params string[] names) => names.Where(Shown).ToArray();
    static string[] BuyButtons => ShownOf(Enumerable.Range(1, 7).Select(i => "choosebuyOBG" + i).ToArray());
    /// <summary>
    /// Clones are roots whose names end in "(Clone)", added by Instantiate; inactive ones are
    /// counted too, unlike State's count.
    /// </summary>
    static GameObject[] Hexagons => SceneManager.roots.Where(o => o.name.EndsWith("(Clone)")).ToArray();
    /// <summary>
    /// Read after Transform.Rotate's wrap, so the angle is always within 0 to 360.
    /// </summary>
    static float Rotation => Script<Player>("Player").player.transform.eulerAngles.z;

    // Plays a round from its first tap: the first hexagon comes, the player passes its gap `points`
    // times and then touches its wall.
    static void Round(int points)
    {
        // A wait of 0.05 runs round(0.05 / (1/60)) = 3 frames, enough for the first hexagon to
        // arrive.
        Do("tap 100", "wait 0.05");
        for (var i = 0; i < points; i++)
            Do("hit player Gap");
        Do("hit player Wall", "wait 0.05");
    }

    [Fact]
    public void Carousel_moves_the_choice_within_0_to_7_saves_it_and_shows_that_skin()
    {
        // Two clicks right give 2 (losange); three clicks left then stop at 0 instead of going
        // below; nine clicks right stop at 7.
        Do("click droite", "click droite");
        Assert.Equal(2, PlayerPrefs.GetFloat("chooseCount"));
        Assert.Equal(new[] { "losange" }, ShownOf(Example.skins));
        Do("click gauche", "click gauche", "click gauche");
        Assert.Equal(0, PlayerPrefs.GetFloat("chooseCount"));
        Assert.Equal(new[] { "rond" }, ShownOf(Example.skins));
        for (var i = 0; i < 9; i++)
            Do("click droite");
        Assert.Equal(7, PlayerPrefs.GetFloat("chooseCount"));
        Assert.Equal(new[] { "etoile" }, ShownOf(Example.skins));
    }

    [Fact]
    public void Shop_shows_price_counter_and_own_buy_button_for_an_unowned_skin_and_possede_otherwise()
    {
        Assert.True(Shown("possede"));
        Assert.False(Shown("pieceCount"));
        Assert.Empty(BuyButtons);
        for (var skin = 1; skin <= 7; skin++)
        {
            Do("click droite");
            // Each price label matches the prices table for that skin, and only that skin's buy
            // button is shown.
            Assert.Equal(prices[skin].ToString(), Script<TMPro.TextMeshProUGUI>("choosebuyUI" + skin).text);
            Assert.Equal(new[] { "choosebuyOBG" + skin }, BuyButtons);
            Assert.True(Shown("pieceCount"));
            Assert.False(Shown("possede"));
        }
        // Marks skin 7, which is still selected, as owned; one frame later the shop shows possede
        // again.
        PlayerPrefs.SetFloat("choosecount7", 1);
        Do("wait 0");
        Assert.True(Shown("possede"));
        Assert.False(Shown("pieceCount"));
        Assert.Empty(BuyButtons);
    }

    [Fact]
    public void Buying_takes_the_price_from_enough_coins_and_leaves_too_few_untouched()
    {
        for (var skin = 1; skin <= 7; skin++)
        {
            Do("click droite");
            // One coin short leaves both the coins and the ownership untouched; the exact price
            // buys the skin and brings the coins to 0.
            PlayerPrefs.SetFloat("piece", prices[skin] - 1);
            Do("click choosebuyOBG" + skin);
            Assert.Equal(0, PlayerPrefs.GetFloat("choosecount" + skin));
            Assert.Equal(prices[skin] - 1, PlayerPrefs.GetFloat("piece"));
            PlayerPrefs.SetFloat("piece", prices[skin]);
            Do("click choosebuyOBG" + skin);
            Assert.Equal(1, PlayerPrefs.GetFloat("choosecount" + skin));
            Assert.Equal(0, PlayerPrefs.GetFloat("piece"));
            Assert.True(Shown("possede"));
        }
    }

    [Fact]
    public void Coin_counter_shows_the_coins()
    {
        PlayerPrefs.SetFloat("piece", 42);
        // "wait 0" rounds to zero extra frames, so Run runs exactly one frame, which is enough for
        // the label to refresh.
        Do("click droite", "wait 0");
        Assert.Equal("42", Script<TMPro.TextMeshProUGUI>("pieceUI").text);
    }

    [Fact]
    public void A_round_starts_clear_and_the_first_tap_starts_it_then_taps_turn_the_shape_by_half()
    {
        // Leftover values from an earlier round must be reset to 0 by the time InGame has run its
        // first frame.
        PlayerPrefs.SetFloat("scorecount", 4);
        PlayerPrefs.SetFloat("mort", 1);
        Do("click play");
        Assert.Equal(0, PlayerPrefs.GetFloat("scorecount"));
        Assert.Equal(0, PlayerPrefs.GetFloat("mort"));
        Assert.Equal(new[] { "TouchTo", "player" }, ShownOf("TouchTo", "Spawner", "SpawnPiece", "GameOver", "player"));
        Do("tap 100");
        Assert.Equal(new[] { "Spawner", "SpawnPiece", "player" }, ShownOf("TouchTo", "Spawner", "SpawnPiece", "GameOver", "player"));
        // The first tap both starts the round and turns the shape to 60; a tap at 540, half the
        // 1080 screen width, leaves the angle unchanged.
        Assert.Equal(60, Rotation, 3);
        Do("tap 540");
        Assert.Equal(60, Rotation, 3);
        // A slower device's frame: the tap turns the shape as far.
        Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = new Vector2(100, 0) });
        // A frame twice as long still turns the shape by the same 60 degrees, from 60 to 120.
        Engine.Frame(1 / 30f);
        Assert.Equal(120, Rotation, 3);
        Do("tap 1000", "tap 1000", "tap 1000");
        Assert.Equal(300, Rotation, 3);
    }

    [Fact]
    public void In_game_the_chosen_skin_shows_when_owned_else_rond_and_the_choice_goes_back_to_0()
    {
        for (var skin = 1; skin <= 7; skin++)
            foreach (var owned in new[] { false, true })
            {
                // Reopens for each skin and ownership pair, so that the choices and purchases of
                // one case don't carry over into the next.
                Example.Open();
                PlayerPrefs.SetFloat("choosecount" + skin, owned ? 1 : 0);
                for (var i = 0; i < skin; i++)
                    Do("click droite");
                Do("click play");
                Assert.Equal(new[] { owned ? Example.skins[skin] : "rond" }, ShownOf(Example.skins));
                Assert.Equal(owned ? skin : 0, PlayerPrefs.GetFloat("chooseCount"));
            }
    }

    [Fact]
    public void Hexagons_spawn_each_second_at_scale_one_and_a_half_shrink_away_and_speed_up_every_5_seconds()
    {
        Do("click play", "tap 100", "wait 0.05");
        var first = Assert.Single(Hexagons);
        Assert.Contains(first.name, new[] { "HexagonPrefabRed(Clone)", "HexagonPrefabOrange(Clone)" });
        Assert.InRange(first.transform.localScale.x, 1.45f, 1.5f);
        // The first copy starts at speedScale 0.38 and a scale close to 1.5.
        Assert.Equal(0.38f, first.GetComponent<Hexagon>().speedScale);
        Do("wait 2.5");
        Assert.Equal(3, Hexagons.Length);
        Assert.InRange(first.transform.localScale.x, 0.5f, 0.6f);
        Do("wait 1.5");
        Assert.DoesNotContain(first, Hexagons);
        // After about 6.2 seconds the 5 second mark has passed, so both prefabs and the newest
        // copy read 0.40, compared to 4 places because of float rounding.
        Do("wait 2.1");
        var spawner = Script<Spawner>("Spawner");
        Assert.Equal(0.40f, spawner.HexagonPrefabRed.GetComponent<Hexagon>().speedScale, 4);
        Assert.Equal(0.40f, spawner.HexagonPrefabOrange.GetComponent<Hexagon>().speedScale, 4);
        Assert.Equal(0.40f, Hexagons.Last().GetComponent<Hexagon>().speedScale, 4);
    }

    [Fact]
    public void Passing_a_gap_scores_a_point_on_the_label()
    {
        // The final "wait 0" gives Update one frame to copy the score to the label.
        Do("click play", "tap 100", "wait 0.05", "hit player Gap", "wait 0");
        Assert.Equal(1, PlayerPrefs.GetFloat("scorecount"));
        Assert.Equal("1", Script<Player>("Player").score.text);
    }

    [Fact]
    public void Touching_a_wall_saves_the_score_shows_game_over_and_hides_the_shape()
    {
        Do("click play");
        Round(2);
        Assert.Equal(2, PlayerPrefs.GetFloat("Score"));
        Assert.True(Shown("GameOver"));
        Assert.False(Shown("player"));
    }

    [Fact]
    public void Game_over_shows_score_and_record_and_only_a_higher_score_becomes_the_record()
    {
        Do("click play");
        Round(2);
        var screen = Script<Score>("GameOver");
        // The first round of 2 sets the record at 2; a later round of 1 shows 1 but leaves the
        // record at 2.
        Assert.Equal(("2", "2"), (screen.score.text, screen.Record.text));
        Do("click replay");
        Round(1);
        screen = Script<Score>("GameOver");
        Assert.Equal(("1", "2"), (screen.score.text, screen.Record.text));
    }

    [Fact]
    public void A_coin_appears_every_5_seconds_and_goes_to_the_player_or_after_five_hexagons()
    {
        // No coin appears by 4.5 seconds; one appears by 5.1 seconds, and touching it adds one to
        // piece.
        Do("click play", "tap 100", "wait 4.5");
        Assert.Empty(ShownOf(Example.coins));
        Do("wait 0.6");
        var coin = Assert.Single(ShownOf(Example.coins));
        Do("hit player " + coin);
        Assert.Equal(1, PlayerPrefs.GetFloat("piece"));
        Assert.False(Shown(coin));
        Do("wait 5");
        coin = Assert.Single(ShownOf(Example.coins));
        for (var i = 0; i < 4; i++)
            Do("hit Wall " + coin);
        Assert.True(Shown(coin));
        Do("hit Wall " + coin);
        Assert.False(Shown(coin));
        Assert.Equal(1, PlayerPrefs.GetFloat("piece"));
    }

    [Fact]
    public void Play_loads_InGame_and_menu_loads_Menu()
    {
        Do("click play");
        Assert.Equal("InGame", SceneManager.loaded);
        Round(0);
        Do("click menu");
        Assert.Equal("Menu", SceneManager.loaded);
    }

    [Fact]
    public void Pause_freezes_the_game_reprendre_goes_on_and_MenuPrincipale_returns_to_a_running_menu()
    {
        // The tap after pause must leave the angle at the 60 degrees it had before.
        Do("click play", "tap 100", "wait 0.05", "click pause", "tap 100");
        Assert.Equal(60, Rotation, 3);
        var hexagon = Assert.Single(Hexagons);
        var scale = hexagon.transform.localScale.x;
        // Engine.Frame multiplies deltaTime, and so the growth of Time.time, by Time.timeScale, so
        // a freeze shows as no new hexagon and an unchanged scale over 2 seconds.
        Do("wait 2");
        Assert.Single(Hexagons);
        Assert.Equal(scale, hexagon.transform.localScale.x);
        // After 1.1 seconds of running again, a second hexagon has spawned and the first has
        // shrunk.
        Do("click reprendre", "wait 1.1");
        Assert.Equal(2, Hexagons.Length);
        Assert.True(hexagon.transform.localScale.x < scale);
        Do("click pause", "click MenuPrincipale");
        Assert.Equal("Menu", SceneManager.loaded);
        // Leaving through MenuPrincipale must bring the time scale back to 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Every_fifth_round_ends_in_one_ad_and_the_count_starts_again()
    {
        Do("click play");
        for (var round = 1; round <= 5; round++)
        {
            // Rounds 1 to 4 show no ad; the replay after round 5 shows exactly one, and countPub
            // is then back to 0.
            Round(0);
            Do("click replay");
            Assert.Equal(round == 5 ? 1 : 0, Advertisement.shown);
        }
        Assert.Equal(0, PlayerPrefs.GetFloat("countPub"));
    }

    [Fact]
    public void Once_InGame_is_cleared_the_game_panel_hides_and_the_menu_panel_shows()
    {
        // Built by hand in the loaded Menu scene; MenuPanel starts inactive, so only the update
        // that follows InGame becoming false can show it.
        var panels = new GameObject("PlayerScene").AddComponent<PlayerScene>();
        panels.Ingame = new GameObject("Ingame");
        panels.Menu = new GameObject("MenuPanel", null, false);
        Do("wait 0");
        Assert.True(panels.Ingame.activeSelf);
        panels.InGame = false;
        Do("wait 0");
        Assert.False(panels.Ingame.activeSelf);
        Assert.True(panels.Menu.activeSelf);
    }
}
