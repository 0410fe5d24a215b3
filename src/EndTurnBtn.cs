/*
 * Handles the end turn button by passing the turn via EndTurnControl.
 */
using UnityEngine;
using UnityEngine.UI;

// Calls EndTurnControl
public class EndTurnBtn : MonoBehaviour
{
    public void EndTurnBtnAction()
    {
        EndTurnControl.EndTurn();
    }
}
