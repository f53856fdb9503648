/*
 * Carries the player up by elevator. Entering the trigger shows canv, and ActiveELE starts Move,
 * which swaps the player for FalseBall for two seconds and places it at PosU. Move then swaps the
 * collider and trigger objects before bringing the player back.
 */
using UnityEngine;
using System.Collections;

public class TrigD : MonoBehaviour {

	public Transform PosD;
	public Transform PosU;
	public GameObject Player;
	public GameObject Elevator;
	public Transform EleposD;
	public Transform EleposU;
	public GameObject FalseBall;
	public GameObject ColD;
	public GameObject ColU;
	public GameObject TColD;
	public GameObject TColU;
	public GameObject canv;
	public bool acti;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(acti){
			// While acti is set, the elevator eases toward EleposU. At 60 frames per second it
			// covers about 0.1 + 0.0167 × 2 ≈ 0.13 of the remaining distance each frame, and the
			// player ends each frame at PosU.
			Player.transform.position = Vector3.Lerp (Player.transform.position,PosD.transform.position,0.1f + Time.deltaTime * 3);
			Elevator.transform.position = Vector3.Lerp (Elevator.transform.position , EleposU.transform.position , 0.1f + Time.deltaTime * 2);
			Player.transform.position = PosU.transform.position;
		}
	}

	public virtual void OnTriggerEnter (Collider col){
		if(col.CompareTag("Player")){
			canv.SetActive(true);
		}
	}

	public virtual void OnTriggerExit (Collider col){
		if(col.CompareTag("Player")){
			canv.SetActive(false);
		}
	}
	
	public virtual IEnumerator Move (){
		acti = true;
		Player.SetActive(false);
		FalseBall.SetActive(true);
		yield return new WaitForSeconds(1);
		ColU.SetActive(false);
		Player.transform.position = PosU.transform.position;
		yield return new WaitForSeconds(1);
		ColD.SetActive(true);
		ColU.SetActive(false);
		TColD.SetActive(false);
		TColU.SetActive(true);
		FalseBall.SetActive(false);
		Player.SetActive(true);
		acti = false;
		canv.SetActive(false);
	}

	public virtual void ActiveELE (){
		StartCoroutine(Move());
	}
}
