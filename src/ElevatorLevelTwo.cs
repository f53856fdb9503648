/*
 * Carries the player between two elevator stops. Entering the trigger shows canvasup or canvasdown
 * by lugar, and the UpELE or DownELE coroutine plays a clip while Update pins the player to
 * ElePos. After 1.1 seconds the player lands at EleUp or EleDown with navigation turned back on.
 */
using UnityEngine;
using System.Collections;

public class ElevatorLevelTwo : MonoBehaviour {

	public Transform EleDown;
	public Transform EleUp;
	public Transform ElePos;
	public GameObject canvasup;
	public GameObject canvasdown;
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
		}else {
			canvasdown.SetActive(true);
		 }
		}
	
	}

	public virtual void OnTriggerExit (Collider col){
		if(col.CompareTag("Player")){
		if(lugar){
			canvasup.SetActive(false);
		}else {
			canvasdown.SetActive(false);
		}
		}
	}

	public virtual IEnumerator UpELE (){
		// cube2 is shown before the up ride and cube1 is hidden once the player has landed;
		// DownELE does the reverse.
		cube2.SetActive(true);
		// The agent is off during the ride so it does not move the player away from ElePos. It
		// comes back only after the player has been placed at EleUp.
		player.GetComponent<NavMeshAgent>().enabled = false;
		ElevatorNavigation.enabled = false;
		uping = true;
		colUp.SetActive(false);
		elevator.animation.Play("1right");
		yield return new WaitForSeconds(1.1f);
		ElevatorNavigation.enabled = true;
		colDown.SetActive(true);
		uping = false;
		player.transform.position = EleUp.transform.position;
		player.GetComponent<NavMeshAgent>().enabled = true;
		cube1.SetActive(false);
	}

	public virtual IEnumerator DownELE (){
		cube1.SetActive(true);
		player.GetComponent<NavMeshAgent>().enabled = false;
		ElevatorNavigation.enabled = false;
		uping = true;
		colDown.SetActive(false);
		elevator.animation.Play("1rightB");
		yield return new WaitForSeconds(1.1f);
		ElevatorNavigation.enabled = true;
		colUp.SetActive(true);
		uping = false;
		player.transform.position = EleDown.transform.position;
		player.GetComponent<NavMeshAgent>().enabled = true;
		cube2.SetActive(false);
	}
}
