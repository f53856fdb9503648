/*
 * Times a sequence of effects through coroutines and BroadcastMessage calls such as rotar's
 * Activar and Desa. inicie enables particles after 3 seconds and starts two rotors a second later.
 * inicie2 runs an 11 second cycle that starts rotor4, crossfades rotorO to r2, stops the emitter
 * and then stops rotor4.
 */
using UnityEngine;
using System.Collections;

public class water : MonoBehaviour {

	public GameObject particulas;
	public GameObject rotor;
	public GameObject rotor2;
	public GameObject rotor3;
	public GameObject rotor4;
	public GameObject rotorO;
	public GameObject rotorObs;
	public ParticleEmitter part;
	public GameObject rotorObsF;
	public GameObject rotorObsftr;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual IEnumerator inicie (){
		yield return new WaitForSeconds(3);
		particulas.SetActive(true);
		yield return new WaitForSeconds(1);
		rotor.BroadcastMessage("Activar");
		rotor2.BroadcastMessage("Activar");
	}

	public virtual void inicie1 (){
		rotor3.BroadcastMessage("Activar");
	}

	public virtual IEnumerator inicie2 (){
		yield return new WaitForSeconds(1);
		rotorObs.SetActive(true);
		rotor4.BroadcastMessage("Activar");
		yield return new WaitForSeconds(4);
		rotorO.animation.CrossFade("r2");
		yield return new WaitForSeconds(5);
		rotorObs.SetActive(false);
		// Turning emit off stops new particles, while those already emitted finish on their own.
		part.emit = false;
		yield return new WaitForSeconds(1);
		rotor4.BroadcastMessage("Desa");
	}

	public virtual IEnumerator finalT (){
		rotorObsF.SetActive(true);
		yield return new WaitForSeconds (1);
		rotorObs.SetActive(true);
		rotor4.BroadcastMessage("Activar");
		yield return new WaitForSeconds(4);
		rotorObsftr.SetActive(false);
	}
}
