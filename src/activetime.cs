/*
 * Unity runs this Start as a coroutine: one second after the object starts, act is enabled and
 * SecondObject is disabled.
 */
using UnityEngine;
using System.Collections;

public class activetime : MonoBehaviour {

	public GameObject act;
	public GameObject SecondObject;
	public virtual IEnumerator Start (){
		yield return new WaitForSeconds(1f);
		act.SetActive(true);
		SecondObject.SetActive(false);
	}

	// Update is called once per frame
	public virtual void Update () {
	
	}
}
