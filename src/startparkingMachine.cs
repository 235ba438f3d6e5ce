/*
 * Starts the animation on ten objects at scene start by calling Animater on each one's
 * MyCharterScript component.
 */
using UnityEngine;


using UnityEngine.UI;

public class startparkingMachine : MonoBehaviour {

	/// <summary>
	/// Each of the ten slots must be set in the Inspector to an object that has a MyCharterScript
	/// component.
	/// </summary>
	public GameObject cube;
	public GameObject cube1;
	public GameObject cube2;
	public GameObject cube3;
	public GameObject cube4;
	public GameObject cube5;
	public GameObject cube6;
	public GameObject cube7;
	public GameObject cube8;
	public GameObject cube9;





	// Use this for initialization
	void Start () {
// Calls run in field order; an empty slot or missing component throws and skips every later call.
cube.GetComponent<MyCharterScript> ().Animater ();
		cube1.GetComponent<MyCharterScript> ().Animater ();
		cube2.GetComponent<MyCharterScript> ().Animater ();
		cube3.GetComponent<MyCharterScript> ().Animater ();
		cube4.GetComponent<MyCharterScript> ().Animater ();
		cube5.GetComponent<MyCharterScript> ().Animater ();
		cube6.GetComponent<MyCharterScript> ().Animater ();
		cube7.GetComponent<MyCharterScript> ().Animater ();
		cube8.GetComponent<MyCharterScript> ().Animater ();
		cube9.GetComponent<MyCharterScript> ().Animater ();

	}
	
	// Update is called once per frame
	void Update () {
	}
}
