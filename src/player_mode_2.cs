/*
 * Keeps the player pinned at the origin and spins it about the z axis by speed degrees per frame
 * while an arrow key is held. Start spawns pt at the origin. Touching an Obstacle or lvlend
 * trigger sets d to 1 for the tmer1 timer, spawns effect, shows gameOver and destroys the player.
 */
using UnityEngine;

public class player_mode_2 : MonoBehaviour
{
    public int d;
    // Start is called before the first frame update
    public GameObject effect, pt;
    public GameObject gameOver;
    void Start()
    {
        d=0;
        
        Instantiate(pt,Vector2.zero,Quaternion.identity);
    }

     void OnTriggerEnter2D(Collider2D other){
        if (other.CompareTag("Obstacle")) {
            d=1;
            Instantiate(effect, transform.position, Quaternion.identity);
            gameOver.SetActive(true);
            Destroy(gameObject);
        }
        else if(other.CompareTag("lvlend")){
            d=1;
            Instantiate(effect, transform.position, Quaternion.identity);
            gameOver.SetActive(true);
            Destroy(gameObject);
        }
    }
    public float speed=3f;
    // Update is called once per frame
    void Update()
    {
        transform.position=Vector2.zero;
        if (Input.GetKey(KeyCode.RightArrow)) {
            transform.Rotate (0 ,0 ,-speed);
        }
        if(Input.GetKey(KeyCode.LeftArrow)){
            transform.Rotate (0 ,0 ,speed);
            
        }
    }
}
