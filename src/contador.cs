using UnityEngine;

/// <summary>
/// The runner's score: the whole units the player has gone along x since it started. MAXSCORE
/// keeps the best score in PlayerPrefs.
/// </summary>
public class contador : MonoBehaviour {

	public Transform player;
	public int score;
	public float inicio;

	// Use this for initialization
	public virtual void Start () {
		inicio = player.position.x;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		score = (int)(player.position.x - inicio);
	}

	public virtual void MAXSCORE () {
		if(score > PlayerPrefs.GetInt("MAXSCORE")){
			PlayerPrefs.SetInt("MAXSCORE", score);
		}
	}
}
