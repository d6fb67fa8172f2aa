/*
 * Hangar screen for browsing four helicopters, buying them with saved Points and picking one to
 * fly. Start, next and previous share helicounter, which wraps over 0 to 3, and show only that
 * helicopter's model, name and stats. They also show a select button if boughtheli is at least the
 * index, or a buy button otherwise. Buyheli spends Points and raises boughtheli, and
 * for_heli_select saves heli_to_play for GameMAin and loads level selection. Ownership is one
 * stored number, so owning a helicopter counts as owning every lower index too.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using admob;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class heliSelection : MonoBehaviour
{
   /// <summary>
   /// helis, selectheli, buyheli, heliname and helistats are parallel arrays indexed 0 to 3, so
   /// each needs at least four elements.
   /// </summary>
   public GameObject[] helis;
 
    public GameObject[] selectheli;
    public GameObject[] buyheli;
    public GameObject[] heliname;
    public GameObject[] helistats;
    
   
    int helicounter;

    public GameObject  notenoughcash;
    public GameObject helipurchased;

    public AudioSource click;
    public AudioSource slip;

    public Text coins;
    /// <summary>
    /// Refreshed from Points every frame in Update; Buyheli subtracts the price from this copy and
    /// saves the result.
    /// </summary>
    public int amount_of_coins;

    // Start is called before the first frame update
    void Start()
    {
        helicounter = PlayerPrefs.GetInt("heli_to_play");
        for (int a= 0; a <=3; a++)

        {
            if (helicounter== a)

            {
                helis[a].SetActive(true);
                heliname[a].SetActive(true);
                helistats[a].SetActive(true);
               
              // boughtheli defaults to 0, so helicopter 0 is always selectable.
              if (PlayerPrefs.GetInt("boughtheli") >= a)

                {
                    selectheli[a].SetActive(true);

                    buyheli[a].SetActive(false);
                }
                 else
                  
                  {
                     buyheli[a].SetActive(true);
                   selectheli[a].SetActive(false);
                 }


                
            }
            else
            {
                helis[a].SetActive(false);
                heliname[a].SetActive(false);
                helistats[a].SetActive(false);

                selectheli[a].SetActive(false);
                buyheli[a].SetActive(false);
            }
            

        }
     
    }

    // Update is called once per frame
    void Update()
    {
        // The Escape key, which is also the Android back button, clears the selected level and
        // returns to the loading scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            levelSelection.LevelSelected = 0;

            SceneManager.LoadScene("loading");
        }


        // updating coins
        coins.text = PlayerPrefs.GetInt("Points").ToString();
        amount_of_coins = PlayerPrefs.GetInt("Points");
    }

    public void next()
    {

        slip.Play();
        helicounter++;
        // Wraps forward, for example 3 + 1 = 4 becomes 0.
        if(helicounter>3)

        {
            helicounter = 0;
        }
        for (int a = 0; a <= 3; a++)

        {
            if (helicounter == a)

            {
                helis[a].SetActive(true);
                heliname[a].SetActive(true);
                helistats[a].SetActive(true);
                
                if (PlayerPrefs.GetInt("boughtheli") >= a)

                {
                    selectheli[a].SetActive(true);
                }
                else
                {
                    buyheli[a].SetActive(true);
                }
            
             
            }
            else
            {
                helis[a].SetActive(false);
                heliname[a].SetActive(false);
                helistats[a].SetActive(false);

                selectheli[a].SetActive(false);
                buyheli[a].SetActive(false);
            }


        }
    }

    /// <summary>
    /// The argument is stored as heli_to_play, which GameMAin uses to index its helis array. A
    /// value outside 0 to 3 only plays the click sound.
    /// </summary>
    public void for_heli_select(int heli_to_play)

    {
        click.Play();
        switch (heli_to_play)
        {
            case (0):
                SceneManager.LoadScene("levelselection");
                PlayerPrefs.SetInt("heli_to_play", 0);
                     break;
            case (1):
                SceneManager.LoadScene("levelselection");
                PlayerPrefs.SetInt("heli_to_play", 1);


                break;
            case (2):
                SceneManager.LoadScene("levelselection");
                PlayerPrefs.SetInt("heli_to_play", 2);


                break;

            case (3):
                SceneManager.LoadScene("levelselection");
                PlayerPrefs.SetInt("heli_to_play", 3);


                break;
        }
       
    }

    
    /// <summary>
    /// Prices are 500, 1000 and 1500 for indexes 1, 2 and 3; there is no case for index 0.
    /// boughtheli is set to the index rather than incremented, so buying index 3 while at 1 also
    /// marks index 2 as owned.
    /// </summary>
    public void Buyheli(int heliindex)
    {
        click.Play();
        switch (heliindex)
        {
            case (1):
                if (PlayerPrefs.GetInt("Points") >= 500)

                {
                    PlayerPrefs.SetInt("boughtheli", 1);
                    amount_of_coins = amount_of_coins - 500;
                    PlayerPrefs.SetInt("Points", amount_of_coins);
                    coins.text = PlayerPrefs.GetInt("Points").ToString();
                    buyheli[1].SetActive(false);
                    selectheli[1].SetActive(true);
                  
                    StartCoroutine(purchasedheli());
                

                }
                else
                {
                    StartCoroutine(NotenoughCash());
                    
                }

                break;

            case (2):
                if (PlayerPrefs.GetInt("Points") >= 1000)
                {
                    amount_of_coins = amount_of_coins - 1000;
                    PlayerPrefs.SetInt("Points", amount_of_coins);
                    coins.text = PlayerPrefs.GetInt("Points").ToString();
                    PlayerPrefs.SetInt("boughtheli", 2);
                    buyheli[2].SetActive(false);
                    selectheli[2].SetActive(true);
                    StartCoroutine(purchasedheli());
                    

                }
                else
                {
                    StartCoroutine(NotenoughCash());
                }
                break;

            case (3):
                if (PlayerPrefs.GetInt("Points") >= 1500)
                {
                    amount_of_coins = amount_of_coins - 1500;
                    PlayerPrefs.SetInt("Points", amount_of_coins);
                    coins.text = PlayerPrefs.GetInt("Points").ToString();
                    PlayerPrefs.SetInt("boughtheli", 3);
                    buyheli[3].SetActive(false);
                    selectheli[3].SetActive(true);
                    StartCoroutine(purchasedheli());
                  
                }
                else
                {
                   StartCoroutine(NotenoughCash());
                }
                break;


        }

    }

    /// <summary>
    /// Shows the not-enough-cash message for 2 seconds.
    /// </summary>
    IEnumerator NotenoughCash()
    {
        notenoughcash.SetActive(true);
        yield return new WaitForSeconds(2f);
        notenoughcash.SetActive(false);

    }


    IEnumerator purchasedheli()
    {
        helipurchased.SetActive(true);
        yield return new WaitForSeconds(2f);
        helipurchased.SetActive(false);

    }





    public void backtomain()
    {
        levelSelection.LevelSelected = 0;

        SceneManager.LoadScene("loading");
    }
    public void previous()
    {

        slip.Play();
        helicounter--;
        // Wraps backward, for example 0 - 1 = -1 becomes 3.
        if (helicounter < 0)

        {
            helicounter =3;
        }
        for (int a = 0; a <= 3; a++)

        {
            if (helicounter == a)

            {
                helis[a].SetActive(true);
                heliname[a].SetActive(true);
                helistats[a].SetActive(true);
                if (PlayerPrefs.GetInt("boughtheli") >= a)

                {
                    selectheli[a].SetActive(true);
                }
                else
                {
              
                    buyheli[a].SetActive(true);
                }
               
            }
            else
            {
                helis[a].SetActive(false);
                heliname[a].SetActive(false);
                helistats[a].SetActive(false);

                selectheli[a].SetActive(false);
                buyheli[a].SetActive(false);
            }


        }
    }
}
