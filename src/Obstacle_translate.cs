using UnityEngine;

public class Obstacle_translate : MonoBehaviour
{
    public float speed = 0.08f;

    // Update is called once per frame
    void Update()
    {
        // Translate is in local space, so a rotated obstacle would drift off horizontal.
        transform.Translate(Vector2.left * speed);
    }
}
