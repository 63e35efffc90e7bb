using UnityEngine;

public class obj2_3 : MonoBehaviour
{
    public float speed=0.1f;
    private float Y= 2.44f;
    // Start is called before the first frame update
    void Start()
    {
        // Keeps the spawned x but forces y to the fixed lane Y.
        transform.position = new Vector2(transform.position.x,Y);
    }

    // Update is called once per frame
    void Update()
    {
        // Moves left by speed units per frame, independent of frame rate.
        transform.Translate(Vector2.left * speed);
    }
}
