/*
 * Schedules its own game object for destruction lifetime seconds after Start.
 */
using UnityEngine;

public class destroyer : MonoBehaviour
{
    public float lifetime = 10f;

    void Start() {
        Destroy(gameObject, lifetime);

    }


   
}
