using UnityEngine;
using System.Collections;

public class pinchos : MonoBehaviour {

	public GameObject ButtonOne;
	public GameObject ButtonTwo;
	// Use this for initialization
	public virtual void Start () {
		// Spikes start at 1.6 times the clip speed. StopAnim slows them for a while.
		animation["PinchosUD"].speed = 1.6f;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	/// <summary>
	/// Slows the spikes to 0.3 times speed and plays the button clips. After 4 seconds the speed
	/// goes back to the 1.6 that Start set.
	/// </summary>
	public virtual IEnumerator StopAnim (){
		animation["PinchosUD"].speed = 0.3f;
		ButtonOne.animation.Play("boton1");
		ButtonTwo.animation.Play("boton2");
		yield return new WaitForSeconds(4);
		animation["PinchosUD"].speed = 1.6f;

	}
}
