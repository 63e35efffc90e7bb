using UnityEngine;
using UnityEngine.UI;

public class tmer : MonoBehaviour
{
    public Text timetext;
    public float seconds;
    public int dead;
    // Start is called before the first frame update
    void Start()
    {
            // Throws if no Player-tagged object with player_mode_1 exists at Start.
            dead = GameObject.FindGameObjectWithTag("Player").GetComponent<player_mode_1>().d;
    }

    // Update is called once per frame
    void Update()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // A missing player counts as dead, since the player object is destroyed on a hit.
        dead = player != null ? player.GetComponent<player_mode_1>().d : 1;
        if (dead == 0){
            // Time since level load, so a reload resets it; the value freezes once dead.
            seconds = Time.timeSinceLevelLoad;         
            // Rounded to whole seconds, followed by a double-quote mark, e.g. 12.6 shows 13".
            timetext.text =seconds.ToString("0")+"\"";
        }
        }    
}
