using UnityEngine;
using ControlFreak2;

/// <summary>
/// Flies the helicopter by the Control Freak sticks once the engine is started, counts the rings
/// it flies through and notes a landing on a helipad; GameMAin reads the statics.
/// </summary>
public class HelicopterController : MonoBehaviour
{
    public float EngineForce;

    public static bool died;
    public static bool died2;
    public static bool died3;
    public static bool landed;
    public static int RingCount;

    // Start is called before the first frame update
    void Start()
    {
        // Statics keep their value across Restart, so each scene load clears them here.
        died = false;
        died2 = false;
        died3 = false;
        landed = false;
        RingCount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameMAin.helifirstswing)
        {
            // EngineForce units a second along each axis.
            transform.position += new Vector3(CF2Input.GetAxis("Horizontal"), CF2Input.GetAxis("Lift"), CF2Input.GetAxis("Vertical")) * (EngineForce * Time.deltaTime);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ring")
        {
            RingCount++;
            // Hidden so that each ring counts once.
            other.gameObject.SetActive(false);
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "helipad")
        {
            landed = true;
        }
    }
}
