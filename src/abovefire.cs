using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pours the tank over a "fire" trigger on missions 7 and 9; the fire is out once the tank runs
/// dry there. GameMAin reads both statics.
/// </summary>
public class abovefire : MonoBehaviour
{
    public static bool abovecheck;
    public static bool fireout;

    public Image waterintank;

    // Start is called before the first frame update
    void Start()
    {
        // Statics keep their value across Restart, so each scene load clears them here.
        abovecheck = false;
        fireout = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (abovecheck && waterintank.fillAmount > 0f)
        {
            // Poured per frame at the rate inwater fills; fillAmount stops at 0.
            waterintank.fillAmount -= 0.008f;
            if (waterintank.fillAmount == 0f)
            {
                fireout = true;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "fire")
        {
            abovecheck = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "fire")
        {
            abovecheck = false;
        }
    }
}
