using UnityEngine;

/// <summary>
/// Drops a stone on the "target" below the helicopter: the fire button of missions 3, 6 and 10.
/// </summary>
public class stonedrop : MonoBehaviour
{
    private GameObject target;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "target")
        {
            target = other.gameObject;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject == target)
        {
            target = null;
        }
    }

    public void fire()
    {
        if (target != null)
        {
            GameMAin.level3stonecount++;
            // Hidden so that each target counts once.
            target.SetActive(false);
            target = null;
        }
    }
}
