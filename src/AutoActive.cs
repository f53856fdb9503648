using UnityEngine;

public class AutoActive : MonoBehaviour {

	public GameObject block;
	public bool state;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	/// <summary>
	/// Sets block to whatever state holds, so one script can either show or hide it.
	/// </summary>
	public virtual void OnTriggerEnter (Collider col){
		if(col.CompareTag("Player")){
			block.SetActive(state);
		}
	}
}
