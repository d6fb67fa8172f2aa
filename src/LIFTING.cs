using UnityEngine;

/// <summary>
/// Picks up a container the helicopter touches: its path movement stops and it becomes a child, so
/// it follows the lift.
/// </summary>
public class LIFTING : MonoBehaviour
{

   

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter(Collision other)
    {
      
        if(other.gameObject.tag == "CONTAINER" && other.gameObject.GetComponent<BezierMover>() != null)
        {
            other.gameObject.GetComponent<BezierMover>().enabled = false;
            other.transform.parent = transform;
        }

    }


}
