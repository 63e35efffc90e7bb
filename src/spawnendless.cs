/*
 * Spawns a random obstaclePatterns entry here on a countdown that shrinks by decreaseTime after
 * every spawn.
 */
using UnityEngine;

public class spawnendless : MonoBehaviour
{
    public GameObject[] obstaclePatterns;
    private float timeBtwSpawn;
    public float startTimeBtwSpawn = 5;
    public float minTime = 1.85f;
    public float decreaseTime;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // timeBtwSpawn starts at 0, so the first spawn happens on the first frame.
        if (timeBtwSpawn <= 0) {
            int randomPosition = Random.Range(0,obstaclePatterns.Length);
            Instantiate(obstaclePatterns[randomPosition],transform.position,Quaternion.identity);
            timeBtwSpawn = startTimeBtwSpawn;
            // The wait can end below minTime: starting from 5 with decreaseTime 0.5, it stops at
            // 1.5.
            if (startTimeBtwSpawn > minTime) {
                startTimeBtwSpawn -= decreaseTime;
            }
            
        }
        else{
            timeBtwSpawn -= Time.deltaTime; 
        }
    }
}
