using UnityEngine;

public class rotate_obstacle : MonoBehaviour
{
    public float speed = 0.08f;

    // Update is called once per frame
    void Update()
    {
        // Rotates one degree per frame, with world-space movement below.
        transform.Rotate (0 ,0 ,1);
        // World-space step keeps the path straight despite the rotation.
        transform.position +=  Vector3.left*speed;
    }
}
