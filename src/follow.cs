using UnityEngine;
using System.Collections;

/// <summary>
/// Camera follow on x only, with a fixed offset. Trackoff pauses it.
/// </summary>
public class follow : MonoBehaviour {

	public bool track = true;
	public Transform target;
	public float offset;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(track){
			var pos = transform.position;
			pos.x = target.position.x + offset;
			transform.position = pos;
		}
	}

	public virtual void Track (){
		// Tells the object tagged Player to resume moving.
		var player = GameObject.FindGameObjectWithTag("Player");
		player.BroadcastMessage("Again");
		track = true;
	}

	/// <summary>
	/// Following stops for 3 seconds, then Track turns it back on.
	/// </summary>
	public virtual IEnumerator Trackoff (){
		track = false;
		yield return new WaitForSeconds(3);
		Track();
	}
}
