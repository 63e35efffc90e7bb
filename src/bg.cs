/*
 * Scrolls the object left by speed units per frame and, once x reaches endX, jumps it back to
 * startX.
 */
using UnityEngine;

public class bg : MonoBehaviour {
    public float speed;
    public float endX = -34.8f;
    public float startX =  34.65f;

    void Update() {
        transform.Translate(Vector2.left * speed);

        if (transform.position.x <= endX) {
            transform.position = new Vector2(startX,transform.position.y);
        }
    }
}
