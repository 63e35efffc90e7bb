// Does the engine host's part on the stand-in: loads scene 0 of the build list and runs one frame
// per character of standard input, printing what the screen shows whenever it changes.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Engine.buildList = Scenes.list;
SceneManager.LoadScene(0);
string shown = null;
for (int c; (c = Console.Read()) >= 0;)
{
    if (c is '\n' or '\r') continue;
    var menu = SceneManager.GetActiveScene().buildIndex == 0 ? Scenes.Find<switchtovoyager1>() : null;
    if (menu != null && c is '1' or '2' or '3') menu.swit(c - '0');
    if (menu != null && c == 'q') menu.quit();
    if (c == '<') Input.held.Add(KeyCode.LeftArrow);
    if (c == '>') Input.held.Add(KeyCode.RightArrow);
    if (c == 'r') Input.pressed.Add(KeyCode.R);
    if (c == 'm') Input.pressed.Add(KeyCode.M);
    if (Application.hasQuit) break;
    Engine.Frame();

    var player = GameObject.FindGameObjectWithTag("Player")?.transform;
    var line = $"scene {SceneManager.GetActiveScene().buildIndex} | time {Scenes.Find<Text>()?.text} | "
        + (player == null ? "player gone" : $"player ({player.position.x:0.00}, {player.position.y:0.00}) rotation {player.angle:0}")
        + $" | obstacles {Engine.objects.Count(o => o.tag is "Obstacle" or "lvlend")}"
        + (GameObject.FindGameObjectWithTag("GameOver") != null ? " | GAME OVER" : "");
    if (line != shown) Console.WriteLine(shown = line);
}
