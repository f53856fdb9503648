/*
 * Spins the object by vel every physics step: around up if Vup is set, otherwise around forward if
 * VLeft is set, and around left in every case.
 */
using UnityEngine;

public class Rot1 : MonoBehaviour {

	public float vel;
	public bool Vup = true;
	public bool VLeft;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	public virtual void FixedUpdate (){
		if(Vup){
			transform.Rotate(Vector3.up * vel);
		}else if (VLeft){
			transform.Rotate(Vector3.forward * vel);
		}
		transform.Rotate(Vector3.left * vel);
	}
}
