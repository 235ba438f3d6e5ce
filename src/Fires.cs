using UnityEngine;
using System.Collections;

public class Fires : MonoBehaviour {
    
    public GameObject Explosion;
    public GameObject MissionFailed;
    public AudioClip ExplosionClip;


	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Any collision counts; the explosion moves to the hit object before that object is destroyed.
    /// </summary>
    void OnCollisionEnter(Collision car)
    {
        Explosion.transform.position = car.gameObject.transform.position;
        Destroy(car.gameObject);
        Explosion.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(ExplosionClip);
        // Started by name, so renaming Time1 breaks it.
        StartCoroutine("Time1");
    }
    IEnumerator Time1()
    {
        print("Melvavex77777777");
        yield return new WaitForSeconds(2f);
        MissionFailed.SetActive(true);

    }
    
}
