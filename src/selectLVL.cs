/*
 * Update eases this object toward positions[actual] by 0.15 plus twice the frame time each frame.
 * Next and Back step actual.
 */
using UnityEngine;

public class selectLVL : MonoBehaviour {

	public Transform[] positions;
	public GameObject[] obj;
	public int actual;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		transform.position = Vector3.Lerp (transform.position ,positions[actual].position,0.15f + Time.deltaTime * 2);
	}

	public virtual void Next (){
		actual++;
		// actual is clamped to the last index; with three positions, a Next at 2 stays at 2. Then
		// only obj[actual] is left active.
		if(actual >= positions.Length){
			actual = positions.Length - 1;
		}
		for (int x = 0; x < obj.Length; x++) {
			if(x == actual){
				obj[x].SetActive(true);
			}else{
				obj[x].SetActive(false);
			}
		}
	}

	public virtual void Back (){
		actual--;
		if(actual <= 0){
			actual = 0;
		}
		for (int y = 0; y < obj.Length; y++) {
			if(y == actual){
				obj[y].SetActive(true);
			}else{
				obj[y].SetActive(false);
			}
		}
	}
}
