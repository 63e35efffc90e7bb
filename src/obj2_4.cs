using UnityEngine;

public class obj2_4 : MonoBehaviour
{
    public float speed=0.1f;
    private float Y= 3.32f;
    // Start is called before the first frame update
    void Start()
    {
        // Keeps spawn x and snaps y to lane Y, discarding the spawn height.
        transform.position = new Vector2(transform.position.x,Y);
    }

    // Update is called once per frame
    void Update()
    {
        // Spins one degree per frame around z.
        transform.Rotate (0 ,0 ,1);
        // Moves in world space so the spin does not bend its path.
        transform.position +=  Vector3.left*speed;
    }
}
