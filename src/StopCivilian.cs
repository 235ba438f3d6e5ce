using UnityEngine;

/// <summary>
/// Hides pipe and bar until the named civilian reaches this trigger.
/// </summary>
public class StopCivilian : MonoBehaviour
{
    public GameObject civilian;
    public GameObject fuelbar;
    public GameObject fuelpipe;
    public GameObject controls;
        
       
    Animator animator;
    // Use this for initialization
    void Start()
    {
        fuelpipe.SetActive(false); //set false to prevent pipe in the screen when the game is starte
        fuelbar.SetActive(false); //set false to prevent bar in the screen when the game is started
    }

    // Update is called once per frame
    void Update()
    {
        // The animator is only looked up here, so OnTriggerEnter relies on an earlier Update.
        animator = civilian.GetComponent<Animator>();
    }
    void OnTriggerEnter(Collider col)
     {
        // This is an exact name match, so renaming the civilian object disables this stop.
        if (col.gameObject.name == "Model_Prisoner_02")
        { 
            // if the coliider of civilian touches the collider of the car then fuel bar should appear and pipe should appear on civilian
            print("civilian Enter:" + col.gameObject.name);
            animator.SetBool("isWalk", false); // allow to play the crouching animation
            fuelpipe.SetActive(true);
            fuelbar.SetActive(true);
       
           
        }
    }
}
