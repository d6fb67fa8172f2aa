using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mission clock on the HUD: counts timer down to 0, shows the whole seconds left and beeps in
/// the last 10; GameMAin reads and stops it through instance.
/// </summary>
public class TimerScript : MonoBehaviour
{
    public static TimerScript instance;

    public float timer;
    public bool isTimeStarted;

    public Text timeText;
    public AudioSource beep;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        isTimeStarted = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (isTimeStarted)
        {
            timer -= Time.deltaTime;
            // Stops at exactly 0, as GameMAin compares it with 0.
            if (timer < 0f)
            {
                timer = 0f;
            }
            timeText.text = ((int)timer).ToString();
            if (timer <= 10f && !beep.isPlaying)
            {
                beep.Play();
            }
        }
    }

    public void StopBeep()
    {
        beep.Stop();
    }
}
