using UnityEngine;

public class LoadLevels : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual void Level1 (){
		// Loads the scene named "test" by name, so that scene must be in the build settings.
		Application.LoadLevel ("test");
	}
}
