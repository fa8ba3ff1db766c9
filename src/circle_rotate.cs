using UnityEngine;

public class circle_rotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 2 degrees each frame, so spin speed depends on frame rate.
        transform.Rotate(0, 0, -2);
    }
}
