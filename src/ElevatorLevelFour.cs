/*
 * Shows a canvas when the player enters this trigger and carries the player down through the
 * DownELE coroutine. Update pins the player to ElePos while uping is set, and after the clip the
 * player is placed at EleDown.
 */
using UnityEngine;
using System.Collections;

public class ElevatorLevelFour : MonoBehaviour {

	public Transform EleDown;
	public Transform ElePos;
	public GameObject canvasup;
	public GameObject elevator;
	public GameObject player;
	public GameObject cube1;
	public GameObject cube2;
	public GameObject colUp;
	public GameObject colDown;
	public movemouseNav ElevatorNavigation;
	public bool uping;
	public bool down;
	public bool lugar = true;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(uping){
			player.transform.position = ElePos.transform.position;
		}
	}

	public virtual void OnTriggerEnter (Collider col){
		if(col.CompareTag("Player")){
			if(lugar){
			 	canvasup.SetActive(true);
			}
		}
	}

	public virtual void OnTriggerExit (Collider col){
		if(col.CompareTag("Player")){
			if(lugar){
				canvasup.SetActive(false);
			}
		}
	}

	public virtual IEnumerator DownELE (){
		player.GetComponent<NavMeshAgent>().enabled = false;
		ElevatorNavigation.enabled = false;
		uping = true;
		colDown.SetActive(false);
		elevator.animation.Play("1upFondoB");
		// The 1.1 second pause is the ride. The NavMeshAgent stays off until the player has been
		// placed at EleDown, so it resumes from the landing point.
		yield return new WaitForSeconds(1.1f);
		ElevatorNavigation.enabled = true;
		colUp.SetActive(true);
		uping = false;
		player.transform.position = EleDown.transform.position;
		player.GetComponent<NavMeshAgent>().enabled = true;
	}
}
