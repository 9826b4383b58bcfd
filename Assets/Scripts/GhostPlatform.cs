/*
 * Keeps the platform's collider off until the PlayerPrefs flag named by condition is 1, checking
 * on each enable; once solid, it stays solid.
 */
using UnityEngine;

public class GhostPlatform : MonoBehaviour {

	public string condition;
	bool solid;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt(condition) == 1){
			solid = true;
		}else{
			solid = false;
		}
	}
	
	/// <summary>
	/// On the first enable this runs before Start, so solid is still false.
	/// </summary>
	void OnEnable () {
		if (!solid) {
			if(PlayerPrefs.GetInt(condition) == 1){
				GetComponent<BoxCollider2D>().enabled = true;
				solid = true;
			}else{
				GetComponent<BoxCollider2D>().enabled = false;
			}
		}

	}

}
