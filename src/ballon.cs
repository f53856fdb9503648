using UnityEngine;
using System.Collections;

/// <summary>
/// Player balloon. Holding Fire1 lifts it, Space turns the shield on, A turns ghost mode on, and
/// spikes cost lives.
/// </summary>
public class ballon : MonoBehaviour {

	public int ThrustForce;
	public GameObject Body;
	public Transform UpRotation;
	public Transform AirRotation;
	public Transform rotN;
	public bool normal;
	public GameObject Armadura;
	public GameObject Ghost;
	public GameObject ArmaduraChild;
	public bool ShieldOn;
	public bool GhostOn;
	public GameObject cam;
	public GameObject Menu1;
	public GameObject Menu2;
	public int lives = 3;
	public GameObject[] imagesLives;
	public Transform startPos;
	bool spaceDown;
	bool aDown;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	/// <summary>
	/// Key presses are caught every frame here, as GetKeyDown holds for one frame only, and
	/// FixedUpdate acts on them at its next physics step.
	/// </summary>
	public virtual void Update (){
		spaceDown |= Input.GetKeyDown(KeyCode.Space);
		aDown |= Input.GetKeyDown(KeyCode.A);
	}

	/// <summary>
	/// Input is read here at the physics rate; the key presses come from Update.
	/// </summary>
	public virtual void FixedUpdate (){
		if(Input.GetButton("Fire1")){
			// The lift is applied every physics step while the button is held, so ThrustForce sets
			// the climb rate.
			rigidbody.AddForce(new Vector3(0,1,0) * ThrustForce);
			normal = false;
			// Lerp with factor Time.deltaTime eases toward the target. At 0.02 s per step the body
			// closes about 2% of the remaining angle each step.
			Body.transform.rotation = Quaternion.Lerp (Body.transform.rotation, UpRotation.rotation, Time.deltaTime);
		}
		
		if(spaceDown){
			spaceDown = false;
			ArmaduraChild.SetActive(true);
			Ghost.SetActive(false);
			Armadura.animation.Play("armadura");
			ShieldOn = true;
			GhostOn = false;
			tag = "Player";
		}
		
		if(aDown){
			aDown = false;
			ArmaduraChild.SetActive(false);
			Ghost.SetActive(true);
			Armadura.animation.Play("armadura");
			ShieldOn = false;
			GhostOn = true;
			// Ghost mode retags the balloon; the shield gives it back the "Player" tag.
			tag = "AGUA";
		}else {
			if (!normal){
				Body.transform.rotation = Quaternion.Lerp (Body.transform.rotation, AirRotation.rotation, Time.deltaTime);
			}else {
				// Easing back to rest runs at twice the rate of the air tilt.
				Body.transform.rotation = Quaternion.Lerp (Body.transform.rotation, rotN.rotation, Time.deltaTime * 2);
			}
		}
		
	}



	/// <summary>
	/// Any collision counts as landing and sets normal, even when it is not a spike.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter (Collision col){
		normal = true;
		
		if(col.collider.CompareTag("CHUZO")){
		if (GhostOn){
				// In ghost mode this spike collider is ignored for good from now on, so later
				// passes through it do nothing.
				Physics.IgnoreCollision (col.collider,collider);
			}else {
				if (ShieldOn){
				 	// The shield blocks the hit, so no life is lost.
				 	yield break;
				}else {
				cam.BroadcastMessage("Trackoff");
				BroadcastMessage("Againoff");
				 // Only x is reset to the start position. The balloon keeps its current height.
				 var pos = transform.position;
				 pos.x = startPos.position.x;
				 transform.position = pos;
				 if (lives > 0)
				 	lives--;
				 // With 3 lives and one hit, lives becomes 2 and hides imagesLives[2]. imagesLives
				 // needs at least 3 entries.
				 for (int i = 3; i >= 1; i--) {
				 	if(lives <= i){
						imagesLives[lives].SetActive(false);
					}
				 }
				 if(lives <= 0){
					Menu1.SetActive(true);
				 // The 2-second wait runs inside the collision coroutine, so Menu2 appears after
				 // Menu1.
				 yield return new WaitForSeconds(2);
				 Menu2.SetActive(true); 
				 BroadcastMessage("Againoff");
				 }
				}
			}
		}
		
		
	}
	public virtual void ToMenu (){
		Application.LoadLevel("Menu");
	}
	public virtual void NewAgain (){
		Application.LoadLevel("test");
	}
}
