using UnityEngine;
using UnityEngine.UI;

public class tmer1 : MonoBehaviour
{
    public Text timetext;
    public float seconds;
    public int dead;
    // Start is called before the first frame update
    void Start()
    {
        // Throws if no Player-tagged object with player_mode_2 exists at Start.
        dead = GameObject.FindGameObjectWithTag("Player").GetComponent<player_mode_2>().d;
    }

    // Update is called once per frame
    void Update()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // The player is destroyed on death, so null means dead.
        dead = player != null ? player.GetComponent<player_mode_2>().d : 1;
        if (dead == 0){
            // Resets on each scene load and stops updating after death.
            seconds = Time.timeSinceLevelLoad;         
            // Whole seconds plus a double-quote mark, e.g. 7.4 shows 7".
            timetext.text =seconds.ToString("0")+"\""; 
        }
         
    }     
}
