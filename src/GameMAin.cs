/*
 * Runs one mission scene. Start turns on the helicopter saved as heli_to_play and the level object
 * for levelSelection.LevelSelected, moves the helicopter to a spawn point and sets the completion
 * reward. Each frame, Update reads static flags from HelicopterController, TimerScript, abovefire
 * and the stone counter to detect failure or that level's win condition. It then stops the timer,
 * hides the controls and starts FailDelay or CompleteDelay. statsok banks the reward and unlocks
 * progress in PlayerPrefs, while the other public methods are UI button handlers for cutscenes,
 * pause, restart, camera and scene changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using admob;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameMAin : MonoBehaviour
{

    /// <summary>
    /// Indexed by the saved heli_to_play value; Start activates only that element and every other
    /// method works on it.
    /// </summary>
    public GameObject[] helis;

    public GameObject levelcompletepanel;
    public GameObject levelfailpanel;
    public GameObject pausepanel;
    public GameObject statsPanel;
    public GameObject controllpanel;
    public GameObject msgpanel;

    public GameObject level2cameraCutScne;
    public GameObject LEVEL2TRUCK;
    public GameObject level3cameraCutScne;
    public GameObject level5cameraCutScne;
    public GameObject level6cameraCutScne;
    public GameObject level7cameraCutScne;
    public GameObject msgpanel1;
    
    public GameObject level8camera;
    public GameObject level9cameracutscene;
    public GameObject level4camera;
    public GameObject rateus;

    public GameObject level10cameracutscene;

    /// <summary>
    /// Spawn transforms whose position and rotation Start copies onto the helicopter: index 0 for
    /// levels 1, 8 and 10, 1 for levels 2 and 3, 2 for level 5, 3 for level 6, 4 for levels 7 and
    /// 9, and 5 for level 4.
    /// </summary>
    public GameObject[] heliposition;
    /// <summary>
    /// Indexed directly by level number 1 to 10, so element 0 is never activated here.
    /// </summary>
    public GameObject[] level;
    public GameObject[] level6tanks;
    /// <summary>
    /// Only elements 1 and 2 are used: element 2 is the gameplay camera for levels 4, 7 and 9, and
    /// element 1 for every other level.
    /// </summary>
    public GameObject[] TWOMAINCAMERA;


    private int selectedheli;

    /// <summary>
    /// Static, so Start resets it for each scene load. Nothing in this class increments it; Update
    /// treats 3 as the win count on levels 3, 6 and 10.
    /// </summary>
    public static int level3stonecount;

    /// <summary>
    /// Set to 300 or 100 in CompleteDelay, depending on the timer value when the level ends.
    /// </summary>
    public int timercash;
    /// <summary>
    /// Per-level reward chosen in Start: 100 for levels 1 and 2, 200 for 3 and 4, 300 for 5 and 6,
    /// and 400 for 7 to 10.
    /// </summary>
    public int levelcompletecash;
    /// <summary>
    /// Sum of timercash and levelcompletecash; statsok adds it to the saved Points.
    /// </summary>
    public int totalcash;

    public Text timertext;
    public Text levelrewardtext;
    public Text totalrewardtext;
    
    /// <summary>
    /// Becomes true only when a CompleteDelay finishes its wait; until then, Update keeps starting
    /// CompleteDelay while the win condition holds.
    /// </summary>
    public bool statcheck;

    public GameObject firebutton;
    public GameObject ignitionbutton;
    /// <summary>
    /// Static, reset to false in Start and set to true by ignationasad.
    /// </summary>
    public static bool helifirstswing;
    /// <summary>
    /// View index for cameracheck, which cycles it 0, 1, 2 and back to 0.
    /// </summary>
    private int camerachange;

    /// <summary>
    /// Set the first time statsok, later or FailDelay runs its ad block; after that, those methods
    /// skip ads until the scene reloads. pause does not check it.
    /// </summary>
    public bool failonce;
    public GameObject NO_Ads;
    private bool heyzaponce;

    void Start()

    {
        camerachange = 0;
        // These are static and keep their values across scene loads, so a Restart would otherwise
        // begin with the previous run's flag and stone count.
        helifirstswing = false;
        level3stonecount = 0;
       // PlayerPrefs.GetInt returns 0 when the key was never saved, so the first helicopter is
       // used by default.
       selectedheli = PlayerPrefs.GetInt("heli_to_play");
        helis[selectedheli].SetActive(true);
        // Selects quality level 0, the first entry in the project's quality settings list.
        QualitySettings.SetQualityLevel(0);
        // A LevelSelected outside 1 to 10 matches no case: no level object is turned on and the
        // helicopter stays where the scene placed it.
        switch (levelSelection.LevelSelected)
    
        {
            case 1:
                level[1].SetActive(true);
                // Only level 1 turns on its gameplay camera here; the other levels wait for
                // ok_msgpanel to end their cutscene.
                TWOMAINCAMERA[1].SetActive(true);
                levelcompletecash = 100;
               
                helis[selectedheli].transform.position = heliposition[0].transform.position;
                helis[selectedheli].transform.rotation = heliposition[0].transform.rotation;
                break;
            case 2:
                levelcompletecash = 100;
                level[2].SetActive(true);
                helis[selectedheli].transform.position = heliposition[1].transform.position;
                helis[selectedheli].transform.rotation = heliposition[1].transform.rotation;
                break;
            case 3:
                levelcompletecash = 200;
                level[3].SetActive(true);
                // Levels 3, 6 and 10 show the fire button and turn on helicopter child 8.
                firebutton.SetActive(true);
                helis[selectedheli].transform.position = heliposition[1].transform.position;
                helis[selectedheli].transform.rotation = heliposition[1].transform.rotation;
                helis[selectedheli].transform.GetChild(8).gameObject.SetActive(true);
                break;
            case 4:
                levelcompletecash = 200;
                // Levels 4, 7 and 9 start with EngineForce 10; ignationasad later lowers it to 5.
                helis[selectedheli].GetComponent<HelicopterController>().EngineForce = 10f;
                level[4].SetActive(true);
                helis[selectedheli].transform.position = heliposition[5].transform.position;
                helis[selectedheli].transform.rotation = heliposition[5].transform.rotation;
                // Level 4 turns on child 10, while levels 7 and 9 turn on child 9.
                helis[selectedheli].transform.GetChild(10).gameObject.SetActive(true);


                break;
            case 5:
                levelcompletecash = 300;
                level[5].SetActive(true);
                helis[selectedheli].transform.position = heliposition[2].transform.position;
                helis[selectedheli].transform.rotation = heliposition[2].transform.rotation;

                break;
            case 6:
                levelcompletecash = 300;
                level[6].SetActive(true);
               
                firebutton.SetActive(true);
                helis[selectedheli].transform.position = heliposition[3].transform.position;
                helis[selectedheli].transform.rotation = heliposition[3].transform.rotation;
                helis[selectedheli].transform.GetChild(8).gameObject.SetActive(true);
                break;
            case 7:
                levelcompletecash = 400;
                helis[selectedheli].GetComponent<HelicopterController>().EngineForce = 10f;
                level[7].SetActive(true);
                helis[selectedheli].transform.position = heliposition[4].transform.position;
                helis[selectedheli].transform.rotation = heliposition[4].transform.rotation;
                helis[selectedheli].transform.GetChild(9).gameObject.SetActive(true);
                
              
                break;
            case 8:
                level[8].SetActive(true);

                levelcompletecash = 400;
                helis[selectedheli].transform.position = heliposition[0].transform.position;
                helis[selectedheli].transform.rotation = heliposition[0].transform.rotation;
                break;


            case 9:
                levelcompletecash = 400;
                helis[selectedheli].GetComponent<HelicopterController>().EngineForce = 10f;
                level[9].SetActive(true);
                helis[selectedheli].transform.position = heliposition[4].transform.position;
                helis[selectedheli].transform.rotation = heliposition[4].transform.rotation;
                helis[selectedheli].transform.GetChild(9).gameObject.SetActive(true);
                 break;

            case 10:
                level[10].SetActive(true);
                levelcompletecash = 400;
                helis[selectedheli].transform.position = heliposition[0].transform.position;
                helis[selectedheli].transform.rotation = heliposition[0].transform.rotation;
                helis[selectedheli].transform.GetChild(8).gameObject.SetActive(true);
                firebutton.SetActive(true);
                break;
        }
    }

  
    void Update()
    {
       
        // levels Complete conditions

    
        if (TimerScript.instance.timer == 0)
        {
            HelicopterController.died2 = true;
        }
        // The three failure flags differ: died2 stops the timer and drops the helicopter, died3
        // only hides the controls, and died also enables the Animator and child 5.
        if (HelicopterController.died2)
        {
            
            TimerScript.instance.StopBeep();
            TimerScript.instance.isTimeStarted = false;
            // Here enabled is this component's own enabled property, which is true whenever Update
            // runs, so gravity is switched on.
            helis[selectedheli].GetComponent<Rigidbody>().useGravity = enabled;
            helis[selectedheli].GetComponent<HelicopterController>().enabled = false;
            controllpanel.SetActive(false);
            // These flags are not cleared here, so this block runs again on every frame while a
            // flag stays set.
            StartCoroutine(FailDelay());
        }
        if (HelicopterController.died3)
        {
            controllpanel.SetActive(false);
            StartCoroutine(FailDelay());
           
        }
        if (HelicopterController.died)
        {

            TimerScript.instance.StopBeep();
            TimerScript.instance.isTimeStarted = false;
            helis[selectedheli].GetComponent<Rigidbody>().useGravity = enabled;
            helis[selectedheli].GetComponent<Animator>().enabled = true;
        
            helis[selectedheli].GetComponent<HelicopterController>().enabled = false;
           helis[selectedheli].transform.GetChild(5).gameObject.SetActive(true);
            controllpanel.SetActive(false);
            StartCoroutine(FailDelay());

        }

        // Win conditions: level 1 needs RingCount 4 and landed, 2 needs landed, 3 needs 3 stones
        // and landed, 4 needs RingCount 1, 5 needs landed, 6 needs 3 stones, 7 and 9 need
        // abovefire.fireout, 8 needs RingCount 11 and landed, and 10 needs 3 stones.
        switch (levelSelection.LevelSelected)
        {
            case 1:
                if (HelicopterController.RingCount == 4 && HelicopterController.landed)
                {
                  
                    TimerScript.instance.StopBeep();
                    TimerScript.instance.isTimeStarted = false;
                    controllpanel.SetActive(false);
                    // statcheck stays false for CompleteDelay's 3-second wait, so this condition
                    // holds on every frame until the first coroutine finishes.
                    if (!statcheck)
                    {
                        StartCoroutine(CompleteDelay());
                    }
                    break;
                }
                break;
            case 2:
                if (HelicopterController.landed)
                {
                  
                    TimerScript.instance.StopBeep();
                    TimerScript.instance.isTimeStarted = false;
                    controllpanel.SetActive(false);
                    if (!statcheck)
                    {
                        StartCoroutine(CompleteDelay());
                    }
                    // On level 2, landing stops the truck that ok_msgpanel set moving.
                    LEVEL2TRUCK.GetComponent<BezierMover>().enabled = false;
                    helis[selectedheli].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
                     helis[selectedheli].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
                }
                break;
            case 3:
                if (level3stonecount == 3 && HelicopterController.landed)
                {
                    TimerScript.instance.StopBeep();
                    TimerScript.instance.isTimeStarted = false;
                    controllpanel.SetActive(false);
                    if (!statcheck)
                    {
                        StartCoroutine(CompleteDelay());
                    }
                    
                }
                break;

            case 4:
                if(HelicopterController.RingCount ==1)
                {
                  
                    TimerScript.instance.StopBeep();
                    TimerScript.instance.isTimeStarted = false;
                    controllpanel.SetActive(false);
                    if (!statcheck)
                    {
                        StartCoroutine(CompleteDelay());
                    }
                }
                break;

            case 5:
                if(HelicopterController.landed)
                {
                 
                    TimerScript.instance.StopBeep();
                    TimerScript.instance.isTimeStarted = false;
                    controllpanel.SetActive(false);
                    if (!statcheck)
                    {
                        StartCoroutine(CompleteDelay());
                    }
                }
                break;

            case 6:

                if (level3stonecount == 3)
                {
                    
                    TimerScript.instance.StopBeep();
                    TimerScript.instance.isTimeStarted = false;
                    controllpanel.SetActive(false);
                    if (!statcheck)
                    {
                        StartCoroutine(CompleteDelay());
                    }
                }
                break;

                case 7:
                // Child 11 is switched on only while abovefire.abovecheck holds, on missions 7 and
                // 9.
                if (abovefire.abovecheck)
                {
                    helis[selectedheli].transform.GetChild(11).gameObject.SetActive(true);
                }
                else
                {
                    helis[selectedheli].transform.GetChild(11).gameObject.SetActive(false);
                }

                if (abovefire.fireout)
                    
                {

                    TimerScript.instance.StopBeep();
                    TimerScript.instance.isTimeStarted = false;
                    controllpanel.SetActive(false);
                    if (!statcheck)
                    {
                        StartCoroutine(CompleteDelay());
                    }
                }
                break;

            case 8:
                if (HelicopterController.RingCount == 11 && HelicopterController.landed)
                    
                {
                    
                    TimerScript.instance.StopBeep();
                    TimerScript.instance.isTimeStarted = false;
                    controllpanel.SetActive(false);
                    if (!statcheck)
                    {
                        StartCoroutine(CompleteDelay());
                    }
                }
                break;

            case 9:
                if (abovefire.abovecheck)
                {
                    helis[selectedheli].transform.GetChild(11).gameObject.SetActive(true);
                }
                else
                {
                    helis[selectedheli].transform.GetChild(11).gameObject.SetActive(false);
                }
                
                if (abovefire.fireout)
                   {
                 
                    TimerScript.instance.StopBeep();
                    TimerScript.instance.isTimeStarted = false;
                    controllpanel.SetActive(false);
                       
                        if (!statcheck)
                        {
                          StartCoroutine(CompleteDelay());
                        }
                     }
                break;

            case 10:
                Debug.Log("level10");
                if (level3stonecount == 3)
                {
                
                    TimerScript.instance.StopBeep();
                    TimerScript.instance.isTimeStarted = false;
                    controllpanel.SetActive(false);
                    if (!statcheck)
                    {
                        StartCoroutine(CompleteDelay());
                    }
                }
                break;
            }

        // Once statsok has run, this hides the stats panel on every later frame, even if a
        // CompleteDelay that was still waiting turns it back on.
        if (statsclosed)
        {
            statsPanel.SetActive(false);
        }

    }
    private bool statsclosed;

    /// <summary>
    /// Waits 3 seconds, then shows the stats panel with the time bonus, level reward and total.
    /// Setting statcheck stops Update from starting more of these coroutines.
    /// </summary>
    public IEnumerator CompleteDelay()
    {
      
        // WaitForSeconds uses scaled time, so the wait does not advance while pause has set
        // timeScale to 0.
        yield return new WaitForSeconds(3);
        statcheck = true;
        statsPanel.SetActive(true);
        // Worked example: finishing level 5 with the timer at 25 gives 300 + 300 = 600, and
        // finishing level 1 at 10 gives 100 + 100 = 200. A timer of exactly 20 takes the lower
        // branch.
        if (TimerScript.instance.timer > 20f)
        {
            timercash = 300;
            timertext.text = "20sec > " + timercash.ToString();
            levelrewardtext.text = levelcompletecash.ToString();
            totalcash = timercash + levelcompletecash;
            totalrewardtext.text = totalcash.ToString();
        }
        else
        {
            timercash = 100;
            timertext.text = "20sec < " + timercash.ToString();
            levelrewardtext.text = levelcompletecash.ToString();
            totalcash = timercash + levelcompletecash;
            totalrewardtext.text = totalcash.ToString();
        }
      
     }

    /// <summary>
    /// Handler for the stats panel's OK button: banks totalcash, records progress, then shows
    /// either the rate-us panel or the level-complete panel with ads.
    /// </summary>
    public void statsok()
    {
        statsclosed = true;
        PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + totalcash);
        // openlevel only ever increases here. levelSelection.Start hides every lock whose index is
        // at most this value, so replaying an earlier level never locks anything again.
        if (PlayerPrefs.GetInt("openlevel") < levelSelection.LevelSelected)
        {
            PlayerPrefs.SetInt("openlevel", levelSelection.LevelSelected);
        }
        // Levels 3, 7 and 9 show the rate-us panel first; ads for those levels come from later
        // instead.
        if (levelSelection.LevelSelected == 3 || levelSelection.LevelSelected == 7 || levelSelection.LevelSelected == 9)
        {
            statsPanel.SetActive(false);
            rateus.SetActive(true);
        }
        else
        {
            statsPanel.SetActive(false);
            levelcompletepanel.SetActive(true);
            // An AdsRemove value of 1 skips all ads. Otherwise a Unity Ads video is preferred and
            // an AdMob interstitial is the fallback, which is then loaded again for its next use.
            if (PlayerPrefs.GetInt("AdsRemove") != 1)
            {
                if (!failonce)
                {
                   
                    failonce = true;
                    Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
                    
                        if (Advertisement.IsReady())
                        {
                            
                            Advertisement.Show();
                        }
                        else
                        {
                            if (Admob.Instance().isInterstitialReady())


                            {
                                Admob.Instance().showInterstitial();
                                Admob.Instance().loadInterstitial();
                            }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Dismisses the rate-us panel and runs the same one-time ad block as statsok.
    /// </summary>
    public void later()
    {
        rateus.SetActive(false);
        levelcompletepanel.SetActive(true);
        if (PlayerPrefs.GetInt("AdsRemove") != 1)
        {
            if (!failonce)

            {
                levelcompletepanel.SetActive(true);
                failonce = true;
                Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.MIDDLE_LEFT, 0, "defaultBanner");

                if (Advertisement.IsReady())
                {

                    Advertisement.Show();
                }
               else if (Admob.Instance().isInterstitialReady())

                   {
                    Admob.Instance().showInterstitial();
                     Admob.Instance().loadInterstitial();
                    }
            }

        }
    }
    /// <summary>
    /// Dismisses the rate-us panel and opens an external link through Application.OpenURL without
    /// showing any ads.
    /// </summary>
    public void rateusss()
    {
        rateus.SetActive(false);
        levelcompletepanel.SetActive(true);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.helirescue");
    }

    /// <summary>
    /// LEVEL FAILED
    /// </summary>
    public IEnumerator FailDelay()
    {
        // A 5-second scaled-time delay before the ad block and the fail panel. Because Update may
        // start this on many frames, failonce is what limits the ads to a single showing.
        yield return new WaitForSeconds(5);
        if (PlayerPrefs.GetInt("AdsRemove") != 1)
        {
            if (!failonce)

            {
                failonce = true;
                Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
                if (Advertisement.IsReady())
                {
                   
                    Advertisement.Show();
                }
                else if (Admob.Instance().isInterstitialReady())
                {

                    Admob.Instance().showInterstitial();
                    Admob.Instance().loadInterstitial();
                }
            }

        }
        levelfailpanel.SetActive(true);
    }

    /// <summary>
    /// timeScale must be reset because pause sets it to 0 and the value carries over into the
    /// reloaded scene. The banner is removed for the same reason before reloading; Start then
    /// resets the static state.
    /// </summary>
    public void Restart()
    {
        Time.timeScale = 1f;
        Admob.Instance().removeBanner("defaultBanner");

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Handler for the intro message's OK button. It turns on the level's gameplay camera and hides
    /// its cutscene camera; levels 7 and 9 show msgpanel1 instead of the controls, and ok1_msgpanel
    /// finishes them.
    /// </summary>
    public void ok_msgpanel()
    {
        switch (levelSelection.LevelSelected)

        {
            case 1:
                TWOMAINCAMERA[1].SetActive(true);
                msgpanel.SetActive(false);
                controllpanel.SetActive(true);
                break;

            case 2:
                TWOMAINCAMERA[1].SetActive(true);
                msgpanel.SetActive(false);
                controllpanel.SetActive(true);
                level2cameraCutScne.SetActive(false);
                // The level 2 truck moves only after the intro; Update stops it again when the
                // helicopter lands.
                LEVEL2TRUCK.GetComponent<BezierMover>().enabled = true;
                break;
            case 3:
                TWOMAINCAMERA[1].SetActive(true);
                msgpanel.SetActive(false);
                controllpanel.SetActive(true);
                level3cameraCutScne.SetActive(false);

                break;

            case 4:
                TWOMAINCAMERA[2].SetActive(true);
                msgpanel.SetActive(false);
                controllpanel.SetActive(true);
                level4camera.SetActive(false);
                break;

            case 5:
                TWOMAINCAMERA[1].SetActive(true);
                msgpanel.SetActive(false);
                controllpanel.SetActive(true);
                level5cameraCutScne.SetActive(false);
                break;

            case 6:
                TWOMAINCAMERA[1].SetActive(true);
                msgpanel.SetActive(false);
                controllpanel.SetActive(true);
                level6cameraCutScne.SetActive(false);
                // Enables movers on elements 0 to 2, so level6tanks needs at least three entries.
                for (int a= 0; a <= 2; a++)
                {
                    level6tanks[a].GetComponent<BezierMover>().enabled = true;
                }
                break;

            case 7:
                TWOMAINCAMERA[2].SetActive(true);
                msgpanel.SetActive(false);
                msgpanel1.SetActive(true);
                level7cameraCutScne.SetActive(false);
                break;
            case 8:
                TWOMAINCAMERA[1].SetActive(true);
                level8camera.SetActive(false);
                msgpanel.SetActive(false);
                controllpanel.SetActive(true);
            
                break;
            case 9:
                TWOMAINCAMERA[2].SetActive(true);
                msgpanel.SetActive(false);
                msgpanel1.SetActive(true);
                level9cameracutscene.SetActive(false);
                break;

            case 10:
                TWOMAINCAMERA[1].SetActive(true);
                level10cameracutscene.SetActive(false);
                msgpanel.SetActive(false);
                controllpanel.SetActive(true);
                break;



        }
    }

    /// <summary>
    /// Second message step used only by levels 7 and 9; any other level does nothing here.
    /// </summary>
    public void ok1_msgpanel()

    {
        switch (levelSelection.LevelSelected)
        {
            case 7:
                TWOMAINCAMERA[2].SetActive(true);
                msgpanel1.SetActive(false);
                controllpanel.SetActive(true);
                break;
            case 9:
                TWOMAINCAMERA[2].SetActive(true);
                msgpanel1.SetActive(false);
                controllpanel.SetActive(true);
                break;
                
        }

    }
   
    public void backtomain()
    {
        Time.timeScale = 1f;
     
         Admob.Instance().removeBanner("defaultBanner");

    
        

        Time.timeScale = 1f;
        SceneManager.LoadScene("Loading");
        // LoadScene finishes loading after this method returns, so this reset still happens before
        // the next scene starts.
        levelSelection.LevelSelected = 0;
    }

    /// <summary>
    /// Ignition button handler: sets helifirstswing and lowers EngineForce to 5, which on levels 4,
    /// 7 and 9 replaces the 10 set in Start.
    /// </summary>
    public void ignationasad()
    {

        Time.timeScale = 1f;

        ignitionbutton.SetActive(false);
        helifirstswing = true;
        helis[selectedheli].GetComponent<HelicopterController>().EngineForce = 5f;

    }

    /// <summary>
    /// Reverses pause: restores time, removes the banner and brings back the controls.
    /// </summary>
    public void resume()
    {
        Admob.Instance().removeBanner("defaultBanner");
        Time.timeScale = 1f;
        controllpanel.SetActive(true);
        pausepanel.SetActive(false);
    }

    public void next()
    {
     
        Time.timeScale = 1f;
        Admob.Instance().removeBanner("defaultBanner");

        SceneManager.LoadScene("LevelSelection");
      

    }

    /// <summary>
    /// Freezes scaled time, which also pauses WaitForSeconds coroutines. Unlike the end-of-level
    /// paths, ads are shown on every pause because failonce is not checked.
    /// </summary>
    public void pause()
    {

        Time.timeScale = 0f;
         if (PlayerPrefs.GetInt("AdsRemove") != 1)
        {

            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.MIDDLE_LEFT, 0, "defaultBanner");

            if (Advertisement.IsReady())
            {
               
                Advertisement.Show();
            }
            else if (Admob.Instance().isInterstitialReady())

            {
                Admob.Instance().loadInterstitial();
                Admob.Instance().showInterstitial();
            }
        }
        controllpanel.SetActive(false);
        pausepanel.SetActive(true);
    }

   

    public void cameracheck()
    {
        // State 0 turns on child 6 and hides both gameplay cameras. State 1 turns on children 7
        // and 1 instead. State 2 brings back the gameplay camera for the level, so the button
        // cycles through three views.
        if (camerachange == 0)
        {
            helis[selectedheli].transform.GetChild(6).gameObject.SetActive(true);
            TWOMAINCAMERA[1].SetActive(false);
            TWOMAINCAMERA[2].SetActive(false);
            helis[selectedheli].transform.GetChild(7).gameObject.SetActive(false);
            helis[selectedheli].transform.GetChild(1).gameObject.SetActive(false);
            helis[selectedheli].transform.GetChild(3).gameObject.SetActive(true);
            camerachange = 1;
           
        }
        else if (camerachange == 1)
        {
            helis[selectedheli].transform.GetChild(7).gameObject.SetActive(true);
            helis[selectedheli].transform.GetChild(1).gameObject.SetActive(true);
            helis[selectedheli].transform.GetChild(3).gameObject.SetActive(false);
            TWOMAINCAMERA[1].SetActive(false);
            TWOMAINCAMERA[2].SetActive(false);
            helis[selectedheli].transform.GetChild(6).gameObject.SetActive(false);
            camerachange = 2;
            
        }
        else if (camerachange == 2)
        {
            // Uses the same camera split as ok_msgpanel: element 2 for levels 4, 7 and 9, and
            // element 1 for the rest.
            if (levelSelection.LevelSelected == 9 || levelSelection.LevelSelected == 7 || levelSelection.LevelSelected == 4)
            {
                TWOMAINCAMERA[2].SetActive(true);
            }
            else
            {
                TWOMAINCAMERA[1].SetActive(true);
            }
            helis[selectedheli].transform.GetChild(6).gameObject.SetActive(false);
            helis[selectedheli].transform.GetChild(7).gameObject.SetActive(false);
            helis[selectedheli].transform.GetChild(1).gameObject.SetActive(false);
            helis[selectedheli].transform.GetChild(3).gameObject.SetActive(true);
            camerachange = 0;
        }
    }

    /// <summary>
    /// Hides NO_Ads after 1.5 seconds of scaled time.
    /// </summary>
    private IEnumerator NOT_Available()
    {
        yield return new WaitForSeconds(1.5f);
        NO_Ads.SetActive(false);
    }


}
