/*
 * Url opens a fixed web page through Application.OpenURL.
 */
using UnityEngine;

public class open : MonoBehaviour {

	public virtual void Url (){
		Application.OpenURL ("https://www.facebook.com/MiroliaGames");
	}
}
