using UnityEngine;

public class explosion : MonoBehaviour {

	public GameObject Explosion;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	/// <summary>
	/// Only a hit by an object tagged Player spawns the effect and turns this object off.
	/// </summary>
	public virtual void OnCollisionEnter (Collision col){
		if(col.collider.CompareTag("Player")){
			// The explosion is spawned before this object is turned off, at its last position.
			Instantiate(Explosion, transform.position,Quaternion.identity);
			gameObject.SetActive(false);
		}

	}
}
