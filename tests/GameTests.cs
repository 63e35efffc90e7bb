using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its scene in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before each one and undoes a
    /// quit left by the menu test.
    /// </summary>
    public GameTests()
    {
        Engine.buildList = Scenes.list;
        Application.hasQuit = false;
    }

    /// <summary>
    /// Gives null once the player is removed from Engine.objects or made inactive. GameOver is true
    /// only after something activates the object that Level creates inactive.
    /// </summary>
    static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    static bool GameOver => GameObject.FindGameObjectWithTag("GameOver") != null;
    static string Clock => Scenes.Find<Text>().text;

    /// <summary>
    /// Frame clears Input.held at its end, so the key is added again before every frame to count as
    /// held for all of them.
    /// </summary>
    static void Run(int frames, KeyCode? held = null)
    {
        for (int i = 0; i < frames; i++)
        {
            if (held is KeyCode key) Input.held.Add(key);
            Engine.Frame();
        }
    }

    /// <summary>
    /// The press lasts one frame, because Frame clears Input.pressed afterwards.
    /// </summary>
    static void Press(KeyCode key)
    {
        Input.pressed.Add(key);
        Engine.Frame();
    }

    /// <summary>
    /// Needs a player at the start. It returns the position from before the frame that removed the
    /// player, which is where the hit happened. After 3000 frames (50 s) it gives up and fails the
    /// null check.
    /// </summary>
    static Vector3 RunUntilPlayerGone()
    {
        var last = Player.transform.position;
        for (int i = 0; i < 3000 && Player != null; i++)
        {
            last = Player.transform.position;
            Engine.Frame();
        }
        Assert.Null(Player);
        return last;
    }

    static void AssertAt(GameObject obj, float x, float y)
    {
        Assert.Equal(x, obj.transform.position.x, 3);
        Assert.Equal(y, obj.transform.position.y, 3);
    }

    // Each obstacle in the order it came: the frame, its mover and where it first stood.
    static List<(int frame, Type mover, Vector3 at)> Spawns(int frames)
    {
        var seen = new HashSet<GameObject>();
        var spawns = new List<(int, Type, Vector3)>();
        for (int frame = 1; frame <= frames; frame++)
        {
            Engine.Frame();
            foreach (var o in Engine.objects.Where(o => o.tag is "Obstacle" or "lvlend" && seen.Add(o)))
                spawns.Add((frame, o.GetComponent<MonoBehaviour>().GetType(), o.transform.position));
        }
        return spawns;
    }

    // The scenes' spawners start at 5 s and take 0.5 s off after each spawn while above 1.85 s.
    static void AssertDelaysShrink(List<(int frame, Type mover, Vector3 at)> spawns)
    {
        // Worked example: the first gap should be 5 s and the second 4.5 s. The eighth gap is 1.5
        // s, and every later gap stays at the 1.5 floor. Gaps are whole frames, so they may run up
        // to 2.5 frames over.
        for (int k = 1; k < spawns.Count; k++)
        {
            float delay = (spawns[k].frame - spawns[k - 1].frame) * Time.deltaTime;
            Assert.InRange(delay - Math.Max(5.5f - 0.5f * k, 1.5f), 0, 2.5f * Time.deltaTime);
        }
    }

    [Fact]
    public void Menu_buttons_load_their_scene_and_quit_ends_the_game()
    {
        SceneManager.LoadScene(0);
        Scenes.Find<switchtovoyager1>().swit(3);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Scenes.Find<spawnendless>());

        SceneManager.LoadScene(0);
        var log = new StringWriter();
        // Debug.Log writes through Console here, so redirecting it captures the quit message.
        Console.SetOut(log);
        Scenes.Find<switchtovoyager1>().quit();
        Assert.Equal("Game is exiting", log.ToString().Trim());
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void Mode_1_right_goes_clockwise_round_the_circle_and_left_anticlockwise()
    {
        // The player starts at (3, 0). Thirty frames of right arrow reach (0, −3), a quarter turn
        // clockwise, which is 3° a frame. Sixty frames of left arrow then make a half turn to (0,
        // 3).
        SceneManager.LoadScene(1);
        Run(30, KeyCode.RightArrow);
        AssertAt(Player, 0, -3);
        Run(60, KeyCode.LeftArrow);
        AssertAt(Player, 0, 3);
    }

    [Fact]
    public void Mode_1_obstacle_ends_the_run_with_game_over_and_the_level_end_without()
    {
        SceneManager.LoadScene(1);
        // With no key held, the player is hit where it stands. The explosion effect is a copy of a
        // prefab tagged Untagged, placed at the player's last position.
        var last = RunUntilPlayerGone();
        Assert.True(GameOver);
        Assert.Contains(Engine.objects, o => o.tag == "Untagged" && o.GetComponent<destroyer>() != null && o.transform.position.Equals(last));

        SceneManager.LoadScene(1);
        // At (0, −3), only the level end's radius of 3 is expected to reach the player first, and
        // that hit gives no game over.
        Run(30, KeyCode.RightArrow);
        RunUntilPlayerGone();
        Assert.False(GameOver);
    }

    [Fact]
    public void Mode_2_turns_at_the_origin_and_any_hit_shows_game_over()
    {
        // Right arrow lowers the angle by 3° a frame, and the player never leaves the origin. Only
        // the collider's offset of (3, 0) turns with it.
        SceneManager.LoadScene(2);
        Run(2, KeyCode.RightArrow);
        Assert.Equal(-6, Player.transform.angle);
        Run(1, KeyCode.LeftArrow);
        Assert.Equal(-3, Player.transform.angle);
        AssertAt(Player, 0, 0);
        RunUntilPlayerGone();
        Assert.True(GameOver);

        SceneManager.LoadScene(2);
        // At −90° the collider sits at (0, −3), yet in mode 2 the hit still shows game over,
        // unlike mode 1.
        Run(30, KeyCode.RightArrow);
        RunUntilPlayerGone();
        Assert.True(GameOver);
    }

    [Theory, InlineData(1), InlineData(2)]
    public void Timer_shows_whole_seconds_and_stops_when_the_player_is_gone(int scene)
    {
        SceneManager.LoadScene(scene);
        // Fifty frames are 0.83 s, which the timer is expected to show as 1". Afterwards, 120 more
        // frames (2 s) must leave the text unchanged.
        Run(50);
        Assert.Equal("1\"", Clock);
        RunUntilPlayerGone();
        var shown = Clock;
        Run(120);
        Assert.Equal(shown, Clock);
    }

    [Theory, InlineData(1), InlineData(2)]
    public void Level_spawner_gives_each_pattern_four_times_then_the_fifth_for_good(int scene)
    {
        SceneManager.LoadScene(scene);
        // 2500 frames are about 41.7 s.
        var spawns = Spawns(2500);
        var movers = spawns.Select(s => s.mover).ToArray();
        Assert.Equal(19, movers.Length);
        // The pattern index steps every four spawns and stops at the fifth. For example, spawn 18
        // is compared with spawn min(18/4, 4)·4 = 16.
        for (int k = 0; k < movers.Length; k++) Assert.Equal(movers[Math.Min(k / 4, 4) * 4], movers[k]);
        Assert.Equal(5, movers.Distinct().Count());
        AssertDelaysShrink(spawns);
    }

    [Fact]
    public void Endless_spawner_picks_any_of_its_patterns_at_its_position()
    {
        SceneManager.LoadScene(3);
        var spawner = Scenes.Find<spawnendless>();
        // 6000 frames are 100 s. The choice is random, so all five movers show up only because the
        // run holds many spawns.
        var spawns = Spawns(6000);
        Assert.All(spawns, s => Assert.Equal(spawner.transform.position, s.at));
        var movers = spawner.obstaclePatterns.Select(p => p.GetComponent<MonoBehaviour>().GetType());
        Assert.True(movers.ToHashSet().SetEquals(spawns.Select(s => s.mover)));
        AssertDelaysShrink(spawns);
    }

    [Fact]
    public void Movers_snap_to_their_lanes_and_go_straight_left_by_their_speed()
    {
        SceneManager.LoadScene(3);
        var obstacles = Scenes.Find<spawnendless>().obstaclePatterns
            .Select(p => MonoBehaviour.Instantiate(p, new Vector3(5, 1, 0), Quaternion.identity)).ToArray();
        // A MonoBehaviour starts and updates in the same frame, so ten frames give ten steps. For
        // example, obj2_3 at speed 0.1 ends at x = 5 − 1 = 4, snapped to y = 2.44.
        Run(10);
        // rotate_obstacle, obj2_3, obj2_4, obstacle1_3, Obstacle_translate, in the build list's order.
        float[] lanes = { 1, 2.44f, 3.32f, -4.26f, 1 }, speeds = { .08f, .1f, .1f, .08f, .08f };
        for (int i = 0; i < obstacles.Length; i++) AssertAt(obstacles[i], 5 - 10 * speeds[i], lanes[i]);
    }

    [Fact]
    public void Background_scrolls_left_by_its_speed_and_jumps_back_at_endX()
    {
        SceneManager.LoadScene(1);
        var background = Scenes.Find<bg>();
        Run(2);
        AssertAt(background.gameObject, -2 * background.speed, 0);
        // Half a step short of endX on the right, so one step to the left crosses it.
        background.transform.position = new Vector2(background.endX + background.speed / 2, 0);
        Run(1);
        AssertAt(background.gameObject, background.startX, 0);
    }

    [Fact]
    public void Destroyer_removes_its_object_once_its_lifetime_has_passed()
    {
        SceneManager.LoadScene(3);
        var effect = MonoBehaviour.Instantiate(Player.GetComponent<player_mode_1>().effect, new Vector3(), Quaternion.identity);
        effect.GetComponent<destroyer>().lifetime = 1;
        // Sixty frames make exactly 1 s, with the object still present. The next two frames pass
        // its due time.
        Run(60);
        Assert.Contains(effect, Engine.objects);
        Run(2);
        Assert.DoesNotContain(effect, Engine.objects);
    }

    [Fact]
    public void R_restarts_the_scene_with_the_timer_from_0_and_M_loads_the_menu()
    {
        SceneManager.LoadScene(2);
        RunUntilPlayerGone();
        Assert.Equal("1\"", Clock);
        // Restarting reloads the scene, which ends this frame early. The extra frame lets the new
        // scene's timer start, so it shows 0".
        Press(KeyCode.R);
        Run(1);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("0\"", Clock);
        Assert.NotNull(Player);
        Press(KeyCode.M);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }
}
