using UnityEngine;

public class dontOFFScreen : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		// A value of -1 stops the screen from dimming or sleeping while this scene runs.
		Screen.sleepTimeout = -1;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
