/*
 * Makes a trigger dodge the player: while puede is set and count is 3 or less, each player touch
 * slides it toward six units past its current x for 0.3 seconds. On the fourth player touch it
 * moves anim1 to its own spot, activates anim1, deactivates itself and saves Puede as 1, which
 * Instancia reads to spawn Ultimate.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class amague : MonoBehaviour
{
	public bool move;
	public float actualpos;
	public bool puede;
	public int count;
	
	public GameObject anim1;
	public bool Activado = true;

	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	    if (move) {
	        // Eases by deltaTime × 8 per frame; at 60 fps each frame closes about 13% of the
	        // remaining gap.
	        float pos = Mathf.Lerp(transform.position.x, actualpos+6, Time.deltaTime*8);
	        transform.position = new Vector3(pos, transform.position.y, transform.position.z);
	    }
	}
	
	public virtual IEnumerator OnTriggerEnter ( Collider col  )  {
	    if (col.gameObject.CompareTag("Player")) {
	        if (puede) {
		        if (count <= 3) {
		            puede = false;
		            actualpos = transform.position.x;
		            move = true;
		            yield return new WaitForSeconds(0.3f);
		            puede = true;
		            move = false;
		        }
	        }
	        // count rises on every player touch, even while a dodge is running and puede is false.
	        count++;
	        if (count == 4) {
	            anim1.transform.position = transform.position;
	            anim1.active = true;
	            this.active = false;
		        PlayerPrefs.SetInt("Puede", 1);
		        // Jumping to 5 keeps the count == 4 branch from running again on later touches.
		        count = 5;
	        }
	    }
	}
		
}
