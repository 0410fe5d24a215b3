/*
 * Static helpers that load a scene by build index or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneControl : MonoBehaviour {
	public static void StartGame(int sceneID) {
		SceneManager.LoadScene(sceneID);
		// Resets the time scale that the pause menus set to zero.
		Time.timeScale = 1f;
	}

	public static void GoToMainMenu(int sceneID) {
		SceneManager.LoadScene(sceneID);
		Time.timeScale = 1f;
	}

	public static void ExitGame() {
		Application.Quit();
	}
}
