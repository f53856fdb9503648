/*
 * Drives the player: FixedUpdate pushes it along +x while Jugar is set, and Fire1 input calls
 * Invertir to flip world gravity and choose which anchor the camera eases toward. Touching a
 * CHUZO-tagged object starts Devolver, which freezes the body, pulls it toward the nearest
 * GameController-tagged object and resumes after two seconds. Iniciar starts a run; PauseGame,
 * also triggered by a second touch, snaps player and camera back and stops play. Start resets the
 * shared PlayerPrefs key Puede that amague sets and Instancia reads.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Phys : MonoBehaviour
{
	public Transform StartPosition;
	public bool Inicio;
	
	public bool devolver;
	public Transform GameCamera;
	
	public Transform camPosition;
	
	public Transform CamInversePosition;
	public bool LerpLeft = true;
	
	public bool LerpRight;
	public bool INVERTIR;
	public GameObject CanvasAnim;
	public GameObject Canvas;
	public GameObject globo;
	public GameObject globo1;
	public GameObject globo2;
	
	public bool Jugar;
	public Transform InicialPos;
	public bool puede;
	
	public GameObject CheckPoint;
	public GameObject contador;
	
	public AudioClip[] Sounds;
	public AudioClip perdio;
	public AudioClip StartSound;
	public AudioClip FlipSound;
	public AudioClip golpe;
	public int num;
	public int Muertes;
	
	public bool verificar = true;
	public GameObject AdsManager;
	
	public virtual void Start () {
		globo.active = false;
		globo1.active = false;
		globo2.active = true;
	
		LerpLeft = false;
		LerpRight = true;
		
		// Clears any Puede value saved by amague in an earlier run, so Instancia spawns random
		// prefabs again.
		PlayerPrefs.SetInt("Puede", 0);
	}
	
	public virtual void Update () {
	    if (Input.GetButtonDown("Fire1")) {
	        if (puede)
		        Invertir();
	    }
	    else if (Input.touchCount > 1 && Input.GetTouch(1).phase == TouchPhase.Began) {
	        Physics.gravity = new Vector3(0f, -12.81f, 0f);
		    // Lerp with t = 1 returns the target exactly, so this is an instant snap.
		    GameCamera.transform.position = Vector3.Lerp(GameCamera.transform.position, camPosition.transform.position, 1f);
		    globo.active = false;
		    globo1.active = false;
		    globo2.active = true;
		    Canvas.active = true;
		    CanvasAnim.active = false;
	        transform.position = Vector3.Lerp (transform.position, InicialPos.transform.position,1f);
	        Jugar = false;
	        puede = false;
	        audio.Stop();
	    }
	}
	
	public virtual void FixedUpdate () {
	    if (Jugar) {
	        if (!Inicio) {
		        // Moves 0.15 units per physics step; at a 0.02 s fixed step that is 7.5 units per
		        // second.
		        transform.position = new Vector3(transform.position.x + 0.15f, transform.position.y, transform.position.z);
	        }
	        if (devolver) {
	            GameObject obj = GetClosestObject("GameController");
	            // In FixedUpdate Time.deltaTime is the fixed step, so with 0.02 s this closes 4%
	            // of the remaining gap each step.
	            transform.position = Vector3.Lerp(transform.position, obj.transform.position, Time.deltaTime*2);
	        }
		    if (LerpRight) {
			    GameCamera.transform.position = Vector3.Lerp(GameCamera.transform.position, camPosition.transform.position, Time.deltaTime*2);
			    // num picks the resume sound in Devolver: 1 for normal gravity, 0 for inverted, so
			    // Sounds needs at least two clips.
			    num = 1;
		    }
		    if (LerpLeft) {
			    GameCamera.transform.position = Vector3.Lerp(GameCamera.transform.position, CamInversePosition.transform.position, Time.deltaTime*2);
			    num = 0;
		    }
        }
	}
	
	public virtual IEnumerator Devolver ()  {
	    contador.BroadcastMessage("MAXSCORE");
		audio.clip = perdio;
		audio.Play ();
		devolver = true;
		// Kinematic stops gravity and collisions from fighting the pull toward the GameController
		// object.
		rigidbody.isKinematic = true;
		CanvasAnim.active = true;
		globo.active = false;
		globo1.active = true;
		globo2.active = false;
		yield return new WaitForSeconds(2);
		// If PauseGame ran during the wait, Jugar is false and the body stays kinematic until
		// Iniciar clears it.
		if (!Jugar) {
		    yield break;
		}
		rigidbody.isKinematic = false;
		globo1.active = false;
		globo.active = true;
		devolver = false;
		// Re-arms spike detection only after the respawn finishes, so one hit cannot start
		// Devolver twice.
		verificar = true;
		audio.clip = Sounds[num];
		audio.Play ();
	}
	
	public virtual void Invertir () {
	    INVERTIR = !INVERTIR;
    	audio.PlayOneShot(FlipSound);
		if(!INVERTIR) {
			Physics.gravity = new Vector3(0f, -12.81f, 0f);
			LerpLeft = false;
			LerpRight = true;
		}
		if (INVERTIR) {
			// Inverted gravity has the same 12.81 magnitude, pointing up.
			Physics.gravity = new Vector3(0f, 12.81f, 0f);
			LerpRight = false;
			LerpLeft = true;
		}
	}
	
	public virtual void OnCollisionEnter ( Collision col  )  {
		if(col.gameObject.CompareTag("CHUZO") && verificar) {
			verificar = false;
			StartCoroutine(Devolver());
			Muertes++;
			// Deaths 1 call CallAD, 2 to 5 call nothing, 6 calls CallInterstitial and resets, so
			// the seventh counts as 1 again.
			if (Muertes >= 6) {
				AdsManager.gameObject.BroadcastMessage("CallInterstitial");	
				Muertes = 0;
			}
			else if (Muertes == 1)
				AdsManager.gameObject.BroadcastMessage("CallAD");
		}
		// Plays the hit sound for any sufficiently strong collision, spikes included.
		if (col.impactForceSum.magnitude > 1) {
		    audio.PlayOneShot(golpe);
		}
	}
/// <summary>
/// Clears devolver and verificar so a run started during a pending Devolver begins clean.
/// </summary>
public virtual void Iniciar () {
	    audio.clip = StartSound;
	    audio.Play();
	    CanvasAnim.active = true;
	    globo.active = true;
	    globo1.active = false;
	    globo2.active = false;
	    Canvas.active = false;
		Jugar = true;
		puede = true;
		rigidbody.isKinematic = false;
        devolver = false;
        verificar = true;
	}
	public virtual void OnGUI () {
	}
	
	public virtual void Salir () {
	Application.Quit();
	    }
	    /// <summary>
	    /// Returns null when no object has the tag; with &lt;=, ties go to the later array element.
	    /// </summary>
	    public virtual GameObject GetClosestObject ( string tag  ) {
        GameObject[] ArrayObjetos = GameObject.FindGameObjectsWithTag(tag);
        GameObject closest = null;
        for (int i = 0; i < ArrayObjetos.Length; i++) {
            if (!closest) {
                closest = ArrayObjetos[i];
            }
            if (Vector3.Distance(transform.position, ArrayObjetos[i].transform.position) <= Vector3.Distance(transform.position, closest.transform.position)) {
                closest = ArrayObjetos[i];
            }
        }
        return closest;
    }
	/// <summary>
	/// Shows CheckPoint for 2.5 seconds; it must be run with StartCoroutine.
	/// </summary>
	public virtual IEnumerator CHECK () {
		CheckPoint.active = true;
		yield return new WaitForSeconds(2.5f);
		CheckPoint.active = false;
	}
	
	public virtual void LoadScene () {
		Application.LoadLevel ("Gravity-blow");
	}
		public virtual void PauseGame () {
	    Physics.gravity = new Vector3(0f, -12.81f, 0f);
	    GameCamera.transform.position = Vector3.Lerp(GameCamera.transform.position, camPosition.transform.position, 1f);
	    globo.active = false;
	    globo1.active = false;
	    globo2.active = true;
	    Canvas.active = true;
	    CanvasAnim.active = false;
        transform.position = Vector3.Lerp (transform.position, InicialPos.transform.position,1f);
        Jugar = false;
        puede = false;
        audio.Stop();
	}
		
}
