using UnityEngine;

/// <summary>
/// Starts this character walking through its Animator's "isWalk".
/// </summary>
public class MyCharterScript : MonoBehaviour
{
    public void Animater()
    {
        GetComponent<Animator>().SetBool("isWalk", true);
    }
}
