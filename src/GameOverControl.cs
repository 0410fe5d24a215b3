/*
 * Finds the give-up button and the winner alert once at startup and hides both. Static calls then
 * let other scripts show or hide the button, let the current player give up, and announce the
 * winner.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverControl : MonoBehaviour {

    private static GameObject gameOverBtn;
    private static GameObject whoWinsAlert;
    private static GameObject whoWinsText;

    // Start is called before the first frame update
    void Start() {
        gameOverBtn = GameObject.Find("GameOverBtn");
        // The alert is reached through Canvas with Transform.Find, which also finds inactive
        // children, so the lookup works whether or not the alert starts hidden.
        whoWinsAlert = GetChildWithName(GameObject.Find("Canvas"), "WhoWinsAlert");
        whoWinsText = GetChildWithName(whoWinsAlert, "WhoWinsText");
        gameOverBtn.SetActive(false);
        whoWinsAlert.SetActive(false);
    }

    public static void GiveUp() {
        GameControl.PlayerGameOver();
        GameOverBtnOff();
    }

    public static void GameOverBtnOn() {
        gameOverBtn.SetActive(true);
    }

    public static void GameOverBtnOff() {
        gameOverBtn.SetActive(false);
    }

    public static void FinishGame() {
        whoWinsText.GetComponent<Text>().text = GameControl.Winner().GetComponent<Player>().getNamePlayer() + " GANHOU!";
        whoWinsAlert.SetActive(true);
        // Setting the time scale to zero freezes scaled time; nothing in this file sets it back.
        Time.timeScale = 0;
    }

    private static GameObject GetChildWithName(GameObject obj, string name) {
        Transform trans = obj.transform.Find(name);
        if (trans != null) {
            return trans.gameObject;
        } else {
            return null;
        }
    }
}
