using UnityEngine;
using ControlFreak2;
public class helicamera : MonoBehaviour
{
    public Transform Target;
    public float speed;
    public float speed1;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // With no look input the camera orbits slowly by speed each frame; any input turns it by
        // Mouse X times speed1 instead. The turn is per frame, so its speed depends on frame rate.
        if (CF2Input.GetAxis("Mouse X") == 0 && CF2Input.GetAxis("Mouse Y") == 0)
        {
            transform.RotateAround(Target.position, Vector3.down, speed);
        }
        else
        {
            transform.RotateAround(Target.position, Vector3.down, CF2Input.GetAxis("Mouse X") * speed1);
        }
    }
}
