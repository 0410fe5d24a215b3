using UnityEngine;
using UnityEngine.UI;

public class EndTurnControl : MonoBehaviour
{
    /// <summary>
    /// Static so the other scripts can toggle the button; stays null until this Start runs.
    /// </summary>
    static GameObject endTurnBtn;

    // Initialize end turn btn and it's settings
    void Start()
    {
        endTurnBtn = GameObject.Find("EndTurnBtn");
        endTurnBtn.GetComponent<Button>().interactable = false;
    }

    // Skip player and turn off the btn
    public static void EndTurn()
    {
        // SkipPlayer runs before the button is turned off, and it re-enables the dice collider for
        // the next player.
        GameControl.SkipPlayer();
        EndTurnBtnOff();
    }

    // Make end btn interactable
    public static void EndTurnBtnOn()
    {
        endTurnBtn.GetComponent<Button>().interactable = true;
    }

    // Make end btn non-interactable
    public static void EndTurnBtnOff()
    {
        endTurnBtn.GetComponent<Button>().interactable = false;
    }
}
