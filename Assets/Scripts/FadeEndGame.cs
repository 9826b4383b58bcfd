/*
 * Fades this object to full opacity over 3 s with iTween.
 */
using UnityEngine;

public class FadeEndGame : MonoBehaviour {

	void fade () {
		iTween.FadeTo (gameObject, iTween.Hash ("a",1, "time", 3));
	}
}
