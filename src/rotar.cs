/*
 * Turns the object around the forward axis by Speed each physics step while Active is set.
 * Activar, Desa and the 2.5 second delayed Activar2 switch it on and off.
 */
using UnityEngine;
using System.Collections;

public class rotar : MonoBehaviour {

	public float Speed;
	public bool Active;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	public virtual void FixedUpdate () {
		if(Active){
			transform.RotateAround(Vector3.forward, Speed);
		}
	}

	public virtual void Activar (){
		Active = true;
	}

	public virtual void Desa (){
		Active = false;
	}

	public virtual IEnumerator Activar2 (){
		yield return new WaitForSeconds(2.5f);
		Active = true;
	}
}
