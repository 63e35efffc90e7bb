/*
 * Spawns obstaclePatterns in array order at this object's position, on a countdown that shrinks by
 * decreaseTime after each spawn, with no random choice.
 */
using UnityEngine;

public class spawnmode1 : MonoBehaviour
{
    public GameObject[] obstaclePatterns;
    private float timeBtwSpawn;
    public float startTimeBtwSpawn = 5;
    public float minTime = 1.85f;
    public float decreaseTime;
    int i=0,cnt;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {    
        if (timeBtwSpawn <= 0) {
            Instantiate(obstaclePatterns[i],transform.position,Quaternion.identity);
            cnt++;
            // Each pattern is spawned four times before i advances. Because i stops at 4, the
            // array needs five entries, and the fifth repeats from then on.
            if(cnt==4 && i<4){
                cnt=0;
                i++;
            }
            timeBtwSpawn = startTimeBtwSpawn;
            if (startTimeBtwSpawn > minTime) {
                startTimeBtwSpawn -= decreaseTime;
            }
        }
        else{
            timeBtwSpawn -= Time.deltaTime; 
        }
    }
}
