/*
 * Fills a water-tank gauge while the object stays inside a trigger tagged gola on levels 7 and 9.
 * It also sets HelicopterController.died when touching a trigger tagged magnet.
 */
using UnityEngine;
using UnityEngine.UI;

public class inwater : MonoBehaviour
{
    public bool inwatertimer;

  
    public Image waterintank;



    void start()
    {
        inwatertimer = false;

    }

    // Update is called once per frame
    void Update()
    {
        if(inwatertimer)
        {
            // Adds 0.008 per frame. Image.fillAmount is clamped to 0 to 1, so an empty gauge fills
            // in 125 frames.
            waterintank.fillAmount += 0.008f;
        }
    }

    private void OnTriggerEnter(Collider other)
    {

        if((levelSelection.LevelSelected == 7 ||levelSelection.LevelSelected ==9) && other.gameObject.tag == "gola")

        {
            inwatertimer = true;
          


        }
        if(other.gameObject.tag == "magnet")
        {
            HelicopterController.died = true;
        }
        
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "gola")
        {
            inwatertimer = false;
        }
   
      
    }
}
