/*
 * Destroys the assigned principal object when a DeleteThis message is broadcast to this object.
 */
using System;
using UnityEngine;

[Serializable]
public class ColliderRelay : MonoBehaviour
{
	public GameObject principal;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void DeleteThis () {
		Destroy (principal.gameObject);
	}
		
}
