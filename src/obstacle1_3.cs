using UnityEngine;

public class obstacle1_3 : MonoBehaviour
{
    public float speed=0.08f;
    private float Y= -4.26f;
    // Start is called before the first frame update
    void Start()
    {
        // Snaps y to the fixed lane Y while keeping the spawn x.
        transform.position = new Vector2(transform.position.x,Y);
    }

    // Update is called once per frame
    void Update()
    {
        // Moves left by speed per frame, with no deltaTime scaling.
        transform.Translate(Vector2.left * speed);
    }
}
