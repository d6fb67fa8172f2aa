using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The "Loading" scene: goes on to the hangar when no mission is chosen, else to gameplay.
/// </summary>
public class loading : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (levelSelection.LevelSelected == 0)
        {
            SceneManager.LoadScene("hanger");
        }
        else
        {
            SceneManager.LoadScene("gameplay");
        }
    }
}
