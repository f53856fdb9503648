/*
 * Moves the object along x by velocity each physics step while puede is set. Again and Againoff,
 * sent by BroadcastMessage, resume and stop it.
 */
using UnityEngine;

public class dezplazamient : MonoBehaviour {

	public float velocity;
	public bool puede = true;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	public virtual void FixedUpdate (){
		if (puede){
			var pos = transform.position;
			pos.x += velocity;
			transform.position = pos;
		}
	}

	public virtual void Again (){
		puede = true;
	}

	public virtual void Againoff (){
		puede = false;
	}
}
