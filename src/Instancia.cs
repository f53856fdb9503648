/*
 * When the player enters this trigger, spawns one prefab at PosInstancia's position and rotation
 * and then destroys this spawner. The saved PlayerPrefs value Puede, which amague sets to 1,
 * decides the choice together with the puede field.
 */
using System;
using UnityEngine;

[Serializable]
public class Instancia : MonoBehaviour
{
	public GameObject PosInstancia;
	public GameObject[] PrefabInst;
	public int general;
	public GameObject Ultimate;
	public bool puede = true;

	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnTriggerEnter ( Collider col  )  {
	    if (col.CompareTag("Player")) {
	        general = PlayerPrefs.GetInt("Puede");
	        // A random PrefabInst entry is used while Puede is 0 or puede is true; Ultimate only
	        // when Puede is 1 and puede is false; any other Puede value spawns nothing and keeps
	        // the spawner.
	        if (general == 0 || puede) {
	            Instantiate(PrefabInst[UnityEngine.Random.Range(0, PrefabInst.Length)], PosInstancia.transform.position, PosInstancia.transform.rotation);
	            Destroy(gameObject);
	        }
	        else if (general == 1 && !puede) {
	            Instantiate(Ultimate , PosInstancia.transform.position, PosInstancia.transform.rotation);
	            Destroy(gameObject);
	        }
	    }
	}
		
}
