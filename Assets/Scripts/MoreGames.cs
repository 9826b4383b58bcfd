using UnityEngine;

public class MoreGames : MonoBehaviour {

	/// <summary>
	/// Opens an external page in the system browser.
	/// </summary>
	void Click () {
		Application.OpenURL("https://games-studio.example/download-links/");
	}
}
