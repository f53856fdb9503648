/*
 * Runs three elevator rides from one trigger: UpELE lands the player at EleUp, DownELE at EleDown
 * and UpELE2 at posUp. Each ride switches off the player's NavMeshAgent and the movemouseNav
 * component and sets uping, so Update pins the player to ElePos. It then plays a clip and waits
 * 1.1 seconds before restoring navigation. Entering the trigger shows canvasup or canvasdown,
 * depending on lugar.
 */
using UnityEngine;
using System.Collections;

public class ElevatorLevelThree : MonoBehaviour {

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
	/// <summary>
	/// Set only while a ride runs; Update reads it every frame to keep the player on ElePos.
	/// </summary>
	public bool uping;
	public bool down;
	public bool lugar = true;
	public GameObject colUlti;
	public Transform posUp;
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
		// Exit hides whichever canvas lugar picks at that moment, so if lugar changes while the
		// player is inside, the first canvas stays shown.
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
		player.GetComponent<NavMeshAgent>().enabled = false;
		ElevatorNavigation.enabled = false;
		uping = true;
		// The up ride hides colUp and shows colDown when it ends. DownELE does the reverse, and
		// UpELE2 hides colUlti instead before showing colUp.
		colUp.SetActive(false);
		elevator.animation.Play("1up");
		yield return new WaitForSeconds(1.1f);
		ElevatorNavigation.enabled = true;
		colDown.SetActive(true);
		uping = false;
		player.transform.position = EleUp.transform.position;
		player.GetComponent<NavMeshAgent>().enabled = true;
	}

	public virtual IEnumerator DownELE (){
		player.GetComponent<NavMeshAgent>().enabled = false;
		ElevatorNavigation.enabled = false;
		uping = true;
		colDown.SetActive(false);
		elevator.animation.Play("1upB");
		yield return new WaitForSeconds(1.1f);
		ElevatorNavigation.enabled = true;
		colUp.SetActive(true);
		uping = false;
		player.transform.position = EleDown.transform.position;
		player.GetComponent<NavMeshAgent>().enabled = true;
	}

	public virtual IEnumerator UpELE2 (){
		player.GetComponent<NavMeshAgent>().enabled = false;
		ElevatorNavigation.enabled = false;
		uping = true;
		colUlti.SetActive(false);
		elevator.animation.Play("1upFondo");
		yield return new WaitForSeconds(1.1f);
		ElevatorNavigation.enabled = true;
		colUp.SetActive(true);
		uping = false;
		player.transform.position = posUp.transform.position;
		player.GetComponent<NavMeshAgent>().enabled = true;
	}
}
