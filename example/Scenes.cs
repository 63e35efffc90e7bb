// The build list: each scene made from the scripts in src/, as the engine would from its scene
// file. Art is blank: plain objects with no picture.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly Action[] list =
    {
        () => new GameObject().AddComponent<switchtovoyager1>(),
        () => Level<player_mode_1, tmer, spawnmode1>(true),
        () => Level<player_mode_2, tmer1, spawnmode2>(true),
        () => Level<player_mode_1, tmer, spawnendless>(false),
    };

    public static T Find<T>() => Engine.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    static void Level<P, T, S>(bool end) where P : Component, new() where T : Component, new() where S : Component, new()
    {
        var player = new GameObject("Player");
        var collider = player.AddComponent<Collider2D>();
        // Mode 2 turns at the origin, so its collider sits on mode 1's circle.
        if (typeof(P) == typeof(player_mode_2)) collider.offset = new Vector2(3, 0);
        else player.transform.position = new Vector2(3, 0);
        var effect = new GameObject(prefab: true);
        effect.AddComponent<destroyer>();
        var gameOver = new GameObject("GameOver");
        gameOver.SetActive(false);
        dynamic playerScript = player.AddComponent<P>();
        playerScript.effect = effect;
        playerScript.pt = new GameObject(prefab: true);
        playerScript.gameOver = gameOver;

        var clock = new GameObject();
        ((dynamic)clock.AddComponent<T>()).timetext = clock.AddComponent<Text>();

        var spawner = new GameObject();
        spawner.transform.position = new Vector2(10, 0);
        dynamic spawnScript = spawner.AddComponent<S>();
        spawnScript.decreaseTime = 0.5f;
        spawnScript.obstaclePatterns = new[]
        {
            Obstacle<rotate_obstacle>(), Obstacle<obj2_3>(), Obstacle<obj2_4>(), Obstacle<obstacle1_3>(),
            // The level end passes the origin, so it reaches the player anywhere on its circle.
            end ? Obstacle<Obstacle_translate>("lvlend", 3) : Obstacle<Obstacle_translate>(),
        };

        new GameObject().AddComponent<bg>().speed = 0.05f;
        new GameObject().AddComponent<restart>();
    }

    static GameObject Obstacle<M>(string tag = "Obstacle", float radius = 0.5f) where M : Component, new()
    {
        var obstacle = new GameObject(tag, prefab: true);
        obstacle.AddComponent<M>();
        obstacle.AddComponent<destroyer>();
        obstacle.AddComponent<Collider2D>().radius = radius;
        return obstacle;
    }
}
