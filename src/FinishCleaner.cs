/*
 * When a Finish-tagged collider enters this trigger, broadcasts DeleteThis so any ColliderRelay on
 * it destroys its principal.
 */
using System;
using UnityEngine;

[Serializable]
public class FinishCleaner : MonoBehaviour
{
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnTriggerEnter ( Collider col  )  {
		if (col.gameObject.tag == "Finish")
			col.BroadcastMessage("DeleteThis");
	}
		
}
