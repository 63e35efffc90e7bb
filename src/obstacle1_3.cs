using UnityEngine;

public class obstacle1_3 : MonoBehaviour
{
    Vector2 targetPos;
    public float speed=0.08f;
    private float Y= -4.26f;
    // Start is called before the first frame update
    void Start()
    {
        // Snaps y to the fixed lane Y while keeping the spawn x.
        targetPos = new Vector2(transform.position.x,Y);
        transform.position = targetPos;
    }

    // Update is called once per frame
    void Update()
    {
        // Moves left by speed per frame, with no deltaTime scaling.
        transform.Translate(Vector2.left * speed);
    }
}
