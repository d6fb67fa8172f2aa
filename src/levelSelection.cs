/*
 * Level-select screen. LevelSelected is the static value that GameMAin reads, and the other
 * screens reset it to 0. Start hides locks up to the saved openlevel and shows a bottom banner
 * unless AdsRemove is 1. selectlevel stores the choice and loads the Loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using admob;

public class levelSelection : MonoBehaviour
{
   public static int LevelSelected;
   
    public GameObject[] locks;
    // Start is called before the first frame update
    void Start()
    {
        // Needs at least ten locks. openlevel defaults to 0, so lock 0 is always hidden.
        for (int a = 0; a < 10; a++)
        {
         if (   PlayerPrefs.GetInt("openlevel")>= a)

            {
                locks[a].SetActive(false);
            }

        }
        if (PlayerPrefs.GetInt("AdsRemove") != 1)
        {
            Admob.Instance().removeBanner("defaultBanner");
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 0,"defaultBanner");

        }

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("hanger");
            Admob.Instance().removeBanner("defaultBanner");
        }

    }

   public void selectlevel(int a)

    {
        LevelSelected = a;

        SceneManager.LoadScene("Loading");
        Admob.Instance().removeBanner("defaultBanner");



    }

    public void backto_hanger()

    {

        SceneManager.LoadScene("hanger");
        Admob.Instance().removeBanner("defaultBanner");
    }
    
}
