using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StopCivilian1 : MonoBehaviour
{
    public GameObject wheel;
    public GameObject civilian;
    public GameObject fuelbar;
    public GameObject controls;

 
    Animator animator;

    // Use this for initialization
    void Start()
    {
    }



    // Update is called once per frame
    void Update()
    {
        // The animator is only fetched here, so a trigger relies on an earlier Update.
        animator = civilian.GetComponent<Animator>();
    }
    void OnTriggerEnter(Collider col)
    {
        print("hello");
        print("civilian Enter:" + col.gameObject.name);

        if (col.gameObject.name == "Model_Prisoner_03")
            {
            // if the coliider of civilian touches the collider of the car then fuel bar should appear and pipe should appear on civilian
            print("civilian Enter:" + col.gameObject.name);
            animator.SetBool("isWalk", false);// to play the crouching animation
            // Unlike StopCivilian, this also sets crouch and hides the wheel while the bar shows.
            animator.SetBool("crouch", true);
            wheel.SetActive(false);
            fuelbar.SetActive(true);
            }
    }
    /// <summary>
    /// Sets crouchleft two seconds after the coroutine is started.
    /// </summary>
    private IEnumerator delaycrouch()
    {
        print("delaycrouch");
        yield return new WaitForSeconds(2f);
        animator.SetBool("crouchleft", true);
    }

}
