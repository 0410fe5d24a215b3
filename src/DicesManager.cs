using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DicesManager : MonoBehaviour
{
	// Dices to be thrown
	GameObject dice01;
	GameObject dice02;
    
    /// <summary>
    /// Holds the same four scene objects as GameControl's own array, found by name, so whosTurn
    /// indexes both alike.
    /// </summary>
    static GameObject[] rockets; // Array to store the rockets (= player)
    /// <summary>
    /// Always 0-3; GameControl.SkipPlayer wraps it and skips players who have lost.
    /// </summary>
    public static int whosTurn; //  Assign the current player to move
    public static int round; // Assign the current round 

    /// <summary>
    /// Blocks a second roll until the coroutine below finishes its wait.
    /// </summary>
    bool coroutineAllowed = true; // Allows a new roll of the dices

    // Search and link the GameObjects
    void Start()
    {
        whosTurn = 0;
        round = 1;
        coroutineAllowed =  true;

        rockets = new GameObject[4];
        rockets[0] = GameObject.Find("Rocket01");
        rockets[1] = GameObject.Find("Rocket02");
        rockets[2] = GameObject.Find("Rocket03");
        rockets[3] = GameObject.Find("Rocket04");

        dice01 = GameObject.Find("Dice01");
        dice02 = GameObject.Find("Dice02");
    }

    // When the "dice button" is pressed
    void OnMouseDown()
    {
        // Checks if its not game over and if the roll of the dice is allowed
        if(!GameControl.gameOver && coroutineAllowed){
            // Make sure that the player doesn't click again while rolling the dice
            GetComponent<BoxCollider2D>().enabled = false;
            // Apply actions 
            EndTurnControl.EndTurnBtnOn();
            // The button is turned on before the roll, so branches below that end the turn or
            // grant a reroll can switch it back off.
            StartCoroutine("RollTheDices");
        }
    }

    // Calls the function to roll the dices
    IEnumerator RollTheDices()
    {
        // Both dice are read in the same frame, so housesToMove is set before any branch uses it.
        coroutineAllowed = false;
        int dice01Side = dice01.GetComponent<Dice>().getDiceSide();
        int dice02Side = dice02.GetComponent<Dice>().getDiceSide();
        // Lets see what happens next
        GameControl.housesToMove = dice01Side + dice02Side;


        // If player is not stuck in the stop gas
        if (!rockets[whosTurn].GetComponent<FollowThePath>().isInStopGas())
        {
            // Move the player
            GameControl.MovePlayer(whosTurn);

            // Player had a free pass
        } else if (rockets[whosTurn].GetComponent<Player>().getHasFreeStopGas())
        {
            // Release the player with nothing to pay
            GameControl.FreePlayer(whosTurn, 0);
            // Remove free stop gas from player
            rockets[whosTurn].GetComponent<Player>().useFreeStopGas();

            // If players has been waiting for 3 turns
        } else if (rockets[whosTurn].GetComponent<Player>().getStopGasTurnsLeft() == 0)
        {
            // Player has only the bill on his mind
            GameControl.FreePlayer(whosTurn, 100);

            // If through the dice the values are the same
        } else if (dice01Side == dice02Side)
        {
            // Play agaaaaaaiiinnnnn
            GameControl.PlayAgain();
            // Turns left back to 3 turns
            rockets[whosTurn].GetComponent<Player>().resetStopGasTurnsLeft();
        } else
        {
            // Tick without moving
            rockets[whosTurn].GetComponent<Player>().decreaseStopGasTurnsLeft();
            // End the turn
            EndTurnControl.EndTurn();
        }

        // About 21 × 0.05 s ≈ 1 s of cooldown before another roll is accepted, on top of the
        // disabled collider.
        for (int i = 0; i <= 20; i++)
        {
            yield return new WaitForSeconds(.05f);
        }
        coroutineAllowed =  true;
    }
}
