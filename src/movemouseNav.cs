using UnityEngine;

/// <summary>
/// Click to move. On the player beside its NavMeshAgent: a left click sends the agent to the ground
/// point under the mouse. The elevators turn this off while they ride.
/// </summary>
public class movemouseNav : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit;
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)){
				GetComponent<NavMeshAgent>().SetDestination(hit.point);
			}
		}
	}
}
