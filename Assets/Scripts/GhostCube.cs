/*
 * On each enable, switches to matDefault once the PlayerPrefs flag named by condition equals 1.
 */
using UnityEngine;

public class GhostCube : MonoBehaviour {

	public Material matDefault;
	public string condition;
	// Use this for initialization
	void OnEnable () {
	
		if(PlayerPrefs.GetInt(condition) == 1){
			GetComponent<MeshRenderer>().material = matDefault;
		}
	
	}
	

}
