using UnityEngine;
using UnityEngine.UI;

public class GameOverBtn : MonoBehaviour
{
    // Calls declaration
    public void GameOverBtnAction()
    {
        GameOverControl.GiveUp();
    }

    // Goes back to the main menu
    public void MainMenuBtn()
    {
        // Scene index 0 is passed as the main menu.
        SceneControl.GoToMainMenu(0);
    }
}
