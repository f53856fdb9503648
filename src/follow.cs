using UnityEngine;
using System.Collections;

/// <summary>
/// Camera follow on x only, with a fixed offset. Trackoff pauses it.
/// </summary>
public class follow : MonoBehaviour {

	public bool track;
	public Transform target;
	public float offset;
	public follow (){
		track = true;
	}

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(track){
			var x = target.position.x + offset;
			var y = transform.position;
			var z = y.x = x;
			var u = transform.position = y;
		}
	}

	public virtual void Track (){
		// The variable is named cam, but this finds the object tagged Player and tells it to
		// resume moving.
		var cam = GameObject.FindGameObjectWithTag("Player");
		cam.BroadcastMessage("Again");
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
