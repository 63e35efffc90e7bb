/*
 * Spawns obstaclePatterns in array order on a countdown that shrinks by decreaseTime per spawn,
 * starting on the first frame.
 */
using UnityEngine;

public class spawnmode2 : MonoBehaviour
{
    public GameObject[] obstaclePatterns;
    private float timeBtwSpawn;
    public float startTimeBtwSpawn = 5;
    public float minTime = 1.85f;
    public float decreaseTime;
    int i,cnt;
    // Start is called before the first frame update
    void Start()
    {
        // Start resets the pattern index and its spawn count.
        cnt=0;
        i=0;  
    }

    // Update is called once per frame
    void Update()
    {
        if (timeBtwSpawn <= 0) {
            Instantiate(obstaclePatterns[i],transform.position,Quaternion.identity);
            cnt++;
            // Each pattern is spawned four times, then the next one is used. Once i is 4 that
            // pattern repeats, so the array needs at least five entries.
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
