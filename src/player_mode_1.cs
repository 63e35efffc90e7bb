/*
 * Moves the player along a circle of radius 3 around the origin while an arrow key is held. Start
 * spawns pt at the origin, and Update steps the angle and moves toward the matching point on the
 * circle. A trigger hit sets d to 1, which tmer reads to stop the clock, then spawns effect and
 * destroys the player.
 */
using UnityEngine;
using System;
public class player_mode_1 : MonoBehaviour
{
    Vector2 targetPos;
    public float h;
    float X,Y,radius;
    double angle;
    public GameObject effect, pt;
    public GameObject gameOver;
    public int d; 
    public float speed=1f;
    // Start is called before the first frame update
    void Start()
    {   
        angle=0;
       
        radius=3;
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
        // Unlike an obstacle hit, reaching lvlend ends the run without showing gameOver.
        if(other.CompareTag("lvlend")){
            d=1;
            Instantiate(effect, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

    void Update()
    {

        if (Input.GetKey(KeyCode.RightArrow)) {
            // The angle changes by three degrees per frame, so turning speed follows the frame
            // rate; the right arrow turns clockwise.
            angle-=3;
            // The angle is in degrees; the constant is pi/180. Example: angle=-90 gives (0,-3).
            X=(float)(radius*Math.Cos(angle*0.017453292519943295));
            Y=(float)(radius*Math.Sin(angle*0.017453292519943295));
            targetPos=new Vector2(X,Y);
            
            transform.position = Vector2.MoveTowards(
                transform.position, targetPos, speed );
        }
        if(Input.GetKey(KeyCode.LeftArrow)){
            angle+=3;
            X=(float)(radius*Math.Cos(angle*0.017453292519943295));
            Y=(float)(radius*Math.Sin(angle*0.017453292519943295));
            targetPos=new Vector2(X,Y);
            
            transform.position = Vector2.MoveTowards(
                transform.position, targetPos, speed );
            
        }
    }
}
