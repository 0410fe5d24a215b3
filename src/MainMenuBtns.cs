/*
 * Main menu handlers: new game passes 1 to SceneControl.StartGame; exit calls ExitGame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuBtns : MonoBehaviour {
    public void NewGameBtn() {
        SceneControl.StartGame(1);
    }

    public void ExitBtn() {
        SceneControl.ExitGame();
    }
}
