/*
 * Holds the shared game state in static fields and acts as the hub the other controls call. The
 * dice roll sets housesToMove and calls MovePlayer, FreePlayer or PlayAgain, while the path, news,
 * gas and mechanic code call the money and movement helpers, which act on the rocket indexed by
 * DicesManager.whosTurn. Start must run before any of those static helpers, since it fills the
 * rockets array and the label references they use. Each frame, Update redraws funds, gas and ship
 * level, turns pending belt and mechanic stops into lost turns, swaps the end turn and give-up
 * buttons on a negative balance, and checks for game over. SkipPlayer advances the turn index,
 * wraps it into a new round and passes over players who have lost.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameControl : MonoBehaviour
{

    /// <summary>
    /// Turn indicator labels, one per rocket; for indexes 0 to 3, advPlayerMoveText leaves exactly
    /// one of them active.
    /// </summary>
    static GameObject rocket01MoveText; 
    static GameObject rocket02MoveText; 
    static GameObject rocket03MoveText; 
    static GameObject rocket04MoveText;

    /// <summary>
    /// Name labels, written once in Start from each Player's name.
    /// </summary>
    static GameObject rocket01Text;
    static GameObject rocket02Text;
    static GameObject rocket03Text;
    static GameObject rocket04Text;

    /// <summary>
    /// Funds labels, rewritten every frame in Update with a "¢" prefix.
    /// </summary>
    static GameObject rocket01FundsText;
    static GameObject rocket02FundsText;
    static GameObject rocket03FundsText;
    static GameObject rocket04FundsText;

    /// <summary>
    /// Gas labels, refreshed every frame from getGasUnits.
    /// </summary>
    static GameObject rocket01GasText;
    static GameObject rocket02GasText;
    static GameObject rocket03GasText;
    static GameObject rocket04GasText;

    /// <summary>
    /// Ship level labels, refreshed every frame from getShipLevel.
    /// </summary>
    static GameObject rocket01ShipLevelText;
    static GameObject rocket02ShipLevelText;
    static GameObject rocket03ShipLevelText;
    static GameObject rocket04ShipLevelText;

    /// <summary>
    /// The four rockets in turn order, so rockets[whosTurn] is the player acting; it is filled from
    /// the same object names as DicesManager's own array.
    /// </summary>
    static GameObject[] rockets;

    /// <summary>
    /// DicesManager disables its BoxCollider2D on each click; SkipPlayer and PlayAgain re-enable it
    /// to allow the next roll.
    /// </summary>
    public static GameObject dicesManager; // Dices GameObject

    /// <summary>
    /// Set to the dice sum by DicesManager before MovePlayer or FreePlayer reads it; NewsPlayer
    /// sets it to 0 for a move of no steps.
    /// </summary>
    public static int housesToMove; // Total steps sum
    /// <summary>
    /// Set to true only by GameOver after three rockets have lost; DicesManager ignores dice clicks
    /// while it is true.
    /// </summary>
    public static bool gameOver; // Check if game over



    // Link and initialize all the properties and values
    void Start()
    {

        // Static fields keep their values for as long as the program runs, so they are reset here
        // at the start of each game.
        housesToMove = 0;
        gameOver = false;

        rockets = new GameObject[4];

        rocket01MoveText = GameObject.Find("Player01MoveText");
        rocket02MoveText = GameObject.Find("Player02MoveText");
        rocket03MoveText = GameObject.Find("Player03MoveText");
        rocket04MoveText = GameObject.Find("Player04MoveText");

        rockets[0] = GameObject.Find("Rocket01");
        rockets[1] = GameObject.Find("Rocket02");
        rockets[2] = GameObject.Find("Rocket03");
        rockets[3] = GameObject.Find("Rocket04");

        rocket01Text = GameObject.Find("Player01Text");
        rocket02Text = GameObject.Find("Player02Text");
        rocket03Text = GameObject.Find("Player03Text");
        rocket04Text = GameObject.Find("Player04Text");

        rocket01FundsText = GameObject.Find("Player01FundsText");
        rocket02FundsText = GameObject.Find("Player02FundsText");
        rocket03FundsText = GameObject.Find("Player03FundsText");
        rocket04FundsText = GameObject.Find("Player04FundsText");

        rocket01GasText = GameObject.Find("Player01GasText");
        rocket02GasText = GameObject.Find("Player02GasText");
        rocket03GasText = GameObject.Find("Player03GasText");
        rocket04GasText = GameObject.Find("Player04GasText");

        rocket01ShipLevelText = GameObject.Find("Player01ShipLevelText");
        rocket02ShipLevelText = GameObject.Find("Player02ShipLevelText");
        rocket03ShipLevelText = GameObject.Find("Player03ShipLevelText");
        rocket04ShipLevelText = GameObject.Find("Player04ShipLevelText");

        // Names are written only here; unlike funds, gas and ship level, Update does not refresh
        // them.
        rocket01Text.GetComponent<Text>().text = rockets[0].GetComponent<Player>().getNamePlayer();
        rocket02Text.GetComponent<Text>().text = rockets[1].GetComponent<Player>().getNamePlayer();
        rocket03Text.GetComponent<Text>().text = rockets[2].GetComponent<Player>().getNamePlayer();
        rocket04Text.GetComponent<Text>().text = rockets[3].GetComponent<Player>().getNamePlayer();

        rocket01FundsText.GetComponent<Text>().text = "¢" + rockets[0].GetComponent<Player>().getFunds().ToString();
        rocket02FundsText.GetComponent<Text>().text = "¢" + rockets[1].GetComponent<Player>().getFunds().ToString();
        rocket03FundsText.GetComponent<Text>().text = "¢" + rockets[2].GetComponent<Player>().getFunds().ToString();
        rocket04FundsText.GetComponent<Text>().text = "¢" + rockets[3].GetComponent<Player>().getFunds().ToString();

        rocket01ShipLevelText.GetComponent<Text>().text = rockets[0].GetComponent<Player>().getShipLevel().ToString();
        rocket02ShipLevelText.GetComponent<Text>().text = rockets[1].GetComponent<Player>().getShipLevel().ToString();
        rocket03ShipLevelText.GetComponent<Text>().text = rockets[2].GetComponent<Player>().getShipLevel().ToString();
        rocket04ShipLevelText.GetComponent<Text>().text = rockets[3].GetComponent<Player>().getShipLevel().ToString();


        rocket01GasText.GetComponent<Text>().text = rockets[0].GetComponent<Player>().getGasUnits().ToString();
        rocket02GasText.GetComponent<Text>().text = rockets[1].GetComponent<Player>().getGasUnits().ToString();
        rocket03GasText.GetComponent<Text>().text = rockets[2].GetComponent<Player>().getGasUnits().ToString();
        rocket04GasText.GetComponent<Text>().text = rockets[3].GetComponent<Player>().getGasUnits().ToString();


        // Every rocket starts with movement blocked; MovePlayer and GoToAsteroidsBelt call
        // allowMove when a player actually travels.
        rockets[0].GetComponent<FollowThePath>().stopMove();
        rockets[1].GetComponent<FollowThePath>().stopMove();
        rockets[2].GetComponent<FollowThePath>().stopMove();
        rockets[3].GetComponent<FollowThePath>().stopMove();


        // Only the first rocket's marker is shown, matching whosTurn starting at 0 in
        // DicesManager.Start.
        rocket01MoveText.gameObject.SetActive(true);
        rocket02MoveText.gameObject.SetActive(false);
        rocket03MoveText.gameObject.SetActive(false);
        rocket04MoveText.gameObject.SetActive(false);


        // Looked up last; SkipPlayer and PlayAgain need it to re-enable the dice collider.
        dicesManager = GameObject.Find("DicesManager");
    }

    // Update game values and checks certain events
    void Update()
    {

        // Refreshing every frame means changes made by any static helper show without explicit UI
        // calls.
        rocket01GasText.GetComponent<Text>().text = rockets[0].GetComponent<Player>().getGasUnits().ToString();
        rocket02GasText.GetComponent<Text>().text = rockets[1].GetComponent<Player>().getGasUnits().ToString();
        rocket03GasText.GetComponent<Text>().text = rockets[2].GetComponent<Player>().getGasUnits().ToString();
        rocket04GasText.GetComponent<Text>().text = rockets[3].GetComponent<Player>().getGasUnits().ToString();

        rocket01FundsText.GetComponent<Text>().text = "¢" + rockets[0].GetComponent<Player>().getFunds().ToString();
        rocket02FundsText.GetComponent<Text>().text = "¢" + rockets[1].GetComponent<Player>().getFunds().ToString();
        rocket03FundsText.GetComponent<Text>().text = "¢" + rockets[2].GetComponent<Player>().getFunds().ToString();
        rocket04FundsText.GetComponent<Text>().text = "¢" + rockets[3].GetComponent<Player>().getFunds().ToString();


        rocket01ShipLevelText.GetComponent<Text>().text = rockets[0].GetComponent<Player>().getShipLevel().ToString();
        rocket02ShipLevelText.GetComponent<Text>().text = rockets[1].GetComponent<Player>().getShipLevel().ToString();
        rocket03ShipLevelText.GetComponent<Text>().text = rockets[2].GetComponent<Player>().getShipLevel().ToString();
        rocket04ShipLevelText.GetComponent<Text>().text = rockets[3].GetComponent<Player>().getShipLevel().ToString();

        // Make the player stop in Asteroids Belt
        if (rockets[0].GetComponent<FollowThePath>().isStoppedInAsteroidsBelt() && DicesManager.whosTurn == 0)
        {
            // stopInAsteroidsBelt has already ended the turn before setting the flag, so this
            // fires only when the turn comes back to this rocket, which then loses that turn;
            // clearing the flag limits it to one. Example: rocket 1 lands on the belt, play passes
            // to 2, 3 and 0, and when whosTurn returns to 1 it is skipped to 2.
            SkipPlayer();
            rockets[0].GetComponent<FollowThePath>().notStoppedInAsteroidsBelt();
        }
        // Same check for the second rocket; each block fires only while its own index is on turn.
        if (rockets[1].GetComponent<FollowThePath>().isStoppedInAsteroidsBelt() && DicesManager.whosTurn == 1)
        {
            SkipPlayer();
            rockets[1].GetComponent<FollowThePath>().notStoppedInAsteroidsBelt();
        }
        if (rockets[2].GetComponent<FollowThePath>().isStoppedInAsteroidsBelt() && DicesManager.whosTurn == 2)
        {
            SkipPlayer();
            rockets[2].GetComponent<FollowThePath>().notStoppedInAsteroidsBelt();
        }
        if (rockets[3].GetComponent<FollowThePath>().isStoppedInAsteroidsBelt() && DicesManager.whosTurn == 3)
        {
            SkipPlayer();
            rockets[3].GetComponent<FollowThePath>().notStoppedInAsteroidsBelt();
        }

        // Make the player stop in Space Mechanic
        if (rockets[0].GetComponent<FollowThePath>().isStoppedInSpaceMechanic() && DicesManager.whosTurn == 0)
        {
            // Mechanic stops work the same way: EvolveShipLevel calls stopInSpaceMechanic, which
            // ends the turn before setting the flag, so the rocket misses its next turn here.
            SkipPlayer();
            rockets[0].GetComponent<FollowThePath>().notStoppedInSpaceMechanic();
        }
        if (rockets[1].GetComponent<FollowThePath>().isStoppedInSpaceMechanic() && DicesManager.whosTurn == 1)
        {
            SkipPlayer();
            rockets[1].GetComponent<FollowThePath>().notStoppedInSpaceMechanic();
        }
        if (rockets[2].GetComponent<FollowThePath>().isStoppedInSpaceMechanic() && DicesManager.whosTurn == 2)
        {
            SkipPlayer();
            rockets[2].GetComponent<FollowThePath>().notStoppedInSpaceMechanic();
        }
        if (rockets[3].GetComponent<FollowThePath>().isStoppedInSpaceMechanic() && DicesManager.whosTurn == 3)
        {
            SkipPlayer();
            rockets[3].GetComponent<FollowThePath>().notStoppedInSpaceMechanic();
        }

        // Only the player with positive balance balance can keep playing and vice-versa
        if (PlayerPlaying().GetComponent<Player>().getFunds() < 0)
        {
            // While the current player's balance is below zero they cannot end the turn and are
            // offered the give-up button; this repeats each frame until funds recover or they give
            // up.
            EndTurnControl.EndTurnBtnOff();
            GameOverControl.GameOverBtnOn();
            PlayerPlaying().GetComponent<Player>().losing();
        }
        if (PlayerPlaying().GetComponent<Player>().getFunds() >= 0 && PlayerPlaying().GetComponent<Player>().getIsLosing())
        {
            // Runs once funds are back to zero or more, and the getIsLosing test keeps it from
            // acting for players who were never in debt.
            EndTurnControl.EndTurnBtnOn();
            GameOverControl.GameOverBtnOff();
            PlayerPlaying().GetComponent<Player>().notLosing();
        }

        // Checks for game over
        GameOver();
        // gameOver comes from the loss count GameOver has just taken, so the end screen follows on
        // the same frame as the third loss.
        if (gameOver)
        {
            GameOverControl.FinishGame();
        }

    }

    // Change among the player so that they know who is playing
    public static void advPlayerMoveText(int playerToMove)
    {

        // An index outside 0 to 3 matches no case and leaves the labels unchanged.
        switch (playerToMove)
        {
            case 0:
                rocket01MoveText.gameObject.SetActive(true);
                rocket02MoveText.gameObject.SetActive(false);
                rocket03MoveText.gameObject.SetActive(false);
                rocket04MoveText.gameObject.SetActive(false);
                break;
            case 1:
                rocket01MoveText.gameObject.SetActive(false);
                rocket02MoveText.gameObject.SetActive(true);
                rocket03MoveText.gameObject.SetActive(false);
                rocket04MoveText.gameObject.SetActive(false);
                break;
            case 2:
                rocket01MoveText.gameObject.SetActive(false);
                rocket02MoveText.gameObject.SetActive(false);
                rocket03MoveText.gameObject.SetActive(true);
                rocket04MoveText.gameObject.SetActive(false);
                break;
            case 3:
                rocket01MoveText.gameObject.SetActive(false);
                rocket02MoveText.gameObject.SetActive(false);
                rocket03MoveText.gameObject.SetActive(false);
                rocket04MoveText.gameObject.SetActive(true);
                break;
        }
        
    }

    // Remove the loser form the game
    public static void PlayerGameOver()
    {
        // After lost() is set, SkipPlayer passes over this rocket on every later turn, and each
        // owned planet is freed by clearing its owner before the turn ends.
        PlayerPlaying().GetComponent<Player>().lost();
        foreach(GameObject planet in PlayerPlaying().GetComponent<Player>().getProperties())
        {
            planet.GetComponent<Planet>().setOwner(null);
        }
        EndTurnControl.EndTurn();
    }

    // Checks if three players have lost
    public static void GameOver()
    {
        // Counts lost players; with four rockets, a count of 3 leaves one player, whom Winner then
        // returns.
        int rocketLoser = 0;
        for (int i = 0; i < rockets.Length; i++)
        {
            if (rockets[i].GetComponent<Player>().getHasLost()) rocketLoser++;
        }

        if (rocketLoser == 3) gameOver = true;

    }

    // Player owns the planet
    public static void BuyPlanet(GameObject planet)
    {
        // Ownership is set before payment; the listed price goes through ApplyRoundTaxPercentage
        // before it is debited.
        planet.GetComponent<Planet>().setOwner(PlayerPlaying());
        
        PlayerPlaying().GetComponent<Player>().decreaseFunds(RoundTaxControl.ApplyRoundTaxPercentage(planet.GetComponent<Planet>().getPrice()));
        
        PlayerPlaying().GetComponent<Player>().buyProperty(planet);
        
    }

    // Debits the cost to upgrade the planet
    public static void EvolvePlanet(GameObject planet)
    {
        // evolve runs first, so the level read below is the new one; reaching level 5 charges
        // getTotalExplorationPrice instead of getLevelUpPrice.
        planet.GetComponent<Planet>().evolve();

        if (planet.GetComponent<Planet>().getCurrentRentLevel() == 5)
        {
            PlayerPlaying().GetComponent<Player>().decreaseFunds(RoundTaxControl.ApplyRoundTaxPercentage(planet.GetComponent<Planet>().getTotalExplorationPrice()));
        }
        else
        {
            PlayerPlaying().GetComponent<Player>().decreaseFunds(RoundTaxControl.ApplyRoundTaxPercentage(planet.GetComponent<Planet>().getLevelUpPrice()));
        }
        
    }

    // Debits and Rises the rent balance
    public static void PayRent(GameObject planet)
    {
        // The payer is debited and the owner credited the same tax-adjusted rent; the debit can
        // take the payer below zero, which Update then handles with the give-up button.
        PlayerPlaying().GetComponent<Player>().decreaseFunds(RoundTaxControl.ApplyRoundTaxPercentage(planet.GetComponent<Planet>().getCurrentRentPrice()));
        planet.GetComponent<Planet>().getOwner().GetComponent<Player>().raiseFunds(RoundTaxControl.ApplyRoundTaxPercentage(planet.GetComponent<Planet>().getCurrentRentPrice()));
    }

    // Deals with all the possible news given
    public static void NewsPlayer(double bonusFunds, int bonusGasUnits, int newsType)
    {
        // newsType picks the effect; bonusFunds and bonusGasUnits are read only by the cases that
        // use them, and an unknown type does nothing.
        switch (newsType)
        {
            // Just monay
            case 1:
                rockets[DicesManager.whosTurn].GetComponent<Player>().raiseFunds(bonusFunds);
                break;
            // Pays a visit to the stop gas
            case 2:
                // With housesToMove at 0, MovePlayer does not advance the rocket; after
                // emptyGasUnits it takes the GoToStopGas branch once getGasUnits reports 0.
                rockets[DicesManager.whosTurn].GetComponent<Player>().emptyGasUnits();
                housesToMove = 0;
                MovePlayer(DicesManager.whosTurn);
                break;
            // Gives a free pass for the stop gas
            case 3:
                rockets[DicesManager.whosTurn].GetComponent<Player>().giveFreeStopGas();
                break;
            // Everyone pays one third to the player 
            case 4:
                // Example: a bonusFunds of 150 gives the current player 150 and takes 50 from each
                // of the three others.
                for(int i = 0; i < rockets.Length; i++)
                {
                    if (i == DicesManager.whosTurn)
                    {
                        rockets[i].GetComponent<Player>().raiseFunds(bonusFunds);
                    } else
                    {
                        rockets[i].GetComponent<Player>().decreaseFunds(bonusFunds / 3);
                    }
                }
                break;
            // Gives a special prize for not having to stop in the gas station
            case 5:
                rockets[DicesManager.whosTurn].GetComponent<Player>().addGasUnits(bonusGasUnits);
                break;
            // Moves the player to the Asteroid BElt
            case 6:
                // Reuses the belt trip, so the rocket loses its next turn as if it had landed
                // there by dice.
                GoToAsteroidsBelt(DicesManager.whosTurn);
                break;
            // Change the fee percentage
            case 7:
                FeeControl.RandomFeePercentage();
                break;
        }
    }

    // Refill and pay for the gas
    public static void BuyGas(int gasUnitsToBuy, double gasPrice)
    {
        // The gas price is debited as given, without the round tax applied to the other charges.
        rockets[DicesManager.whosTurn].GetComponent<Player>().addGasUnits(gasUnitsToBuy);
        rockets[DicesManager.whosTurn].GetComponent<Player>().decreaseFunds(gasPrice);
    }

    // Finds player currently playing
    public static GameObject PlayerPlaying()
    {
        // Every per-player helper goes through this, so any call made after SkipPlayer acts on the
        // next player.
        return rockets[DicesManager.whosTurn];
    }

    // Checks the winner
    public static GameObject Winner()
    {
        // Returns the last rocket in array order that has not lost, or null if all have; after
        // GameOver finds three losers, only one candidate remains.
        GameObject winner = null;

        for (int i = 0; i < rockets.Length; i++)
        {
            if (!rockets[i].GetComponent<Player>().getHasLost())
            {
                winner = rockets[i];
            }
        }

        return winner;
    }

    // Debits and deal the Ship Level up
    public static void EvolveShipLevel()
    {
        // The fixed cost of 50 goes through the round tax; stopInSpaceMechanic then ends the turn
        // and flags the rocket, so Update skips its next turn.
        PlayerPlaying().GetComponent<Player>().decreaseFunds(RoundTaxControl.ApplyRoundTaxPercentage(50));
        PlayerPlaying().GetComponent<Player>().shipLevelUp();
        PlayerPlaying().GetComponent<FollowThePath>().stopInSpaceMechanic();
    }

    // Bring back gas and gives a bonus to the player
    public static void AwardPlayer()
    {
        // The fixed award of 200 is tax-adjusted like the other charges, and the gas tank is
        // refilled.
        PlayerPlaying().GetComponent<Player>().raiseFunds(RoundTaxControl.ApplyRoundTaxPercentage(200));
        PlayerPlaying().GetComponent<Player>().resetGasUnits();
    }

    // Debits and charges the gas waste taxes
    public static void TaxPlayer()
    {
        int gas = PlayerPlaying().GetComponent<Player>().getGasUnits();

        // Example: 12 gas units give charges of 60, so 260 goes through the round tax.
        int charges = 5 * gas;

        PlayerPlaying().GetComponent<Player>().decreaseFunds(RoundTaxControl.ApplyRoundTaxPercentage(200 + charges));
    }

    // Mortgage the planet and debits purchase and explorations
    public static void Mortgage(GameObject planet)
    {
        planet.GetComponent<Planet>().mortgage();
        // The credit is the tax-adjusted mortgage price plus half of what the levels cost; a
        // level-up price of 100 at rent level 3 adds 100 * 3 / 2d = 150, and the 2d keeps any odd
        // half.
        double credit = RoundTaxControl.ApplyRoundTaxPercentage(planet.GetComponent<Planet>().getMortgagePrice()) + 
            (planet.GetComponent<Planet>().getLevelUpPrice() * planet.GetComponent<Planet>().getCurrentRentLevel() / 2d);
        PlayerPlaying().GetComponent<Player>().raiseFunds(credit);
    }

    // Credits mortgage value and balance the planets
    public static void Dismortgage(GameObject planet)
    {
        planet.GetComponent<Planet>().dismortgage();

        // Uses the same formula as the credit in Mortgage, so it matches that credit while the
        // level-up price and rent level are unchanged.
        double debit = 
            RoundTaxControl.ApplyRoundTaxPercentage(planet.GetComponent<Planet>().getMortgagePrice()) +
            (planet.GetComponent<Planet>().getLevelUpPrice() * planet.GetComponent<Planet>().getCurrentRentLevel() / 2d);

        // One fee-adjusted mortgage price per round since mortgaging; e.g. price 100 at a 10% fee
        // gives (10 * 100 + 100 * 100) / 100 = 110 per round, 220 after two rounds, and 0 in the
        // same round.
        double fee =
            FeeControl.ApplyFeePercentage(planet.GetComponent<Planet>().getMortgagePrice()) * (DicesManager.round - planet.GetComponent<Planet>().getRoundOfMortgage()); 
       
        // Charges only if it had at least 1 turn to pass
        PlayerPlaying().GetComponent<Player>().decreaseFunds(debit + fee);
    }

    // Manages who gets to play and keeps track of the rounds
    public static void SkipPlayer()
    {
        // resetHasPlayed acts on the outgoing player before the index moves on.
        PlayerPlaying().GetComponent<Player>().resetHasPlayed();
        DicesManager.whosTurn++;

        // Passing the last rocket starts a new round; e.g. whosTurn 3 becomes 4, equals
        // rockets.Length, is reset to 0 and TurnRound runs.
        if (DicesManager.whosTurn == rockets.Length)
        {
            DicesManager.whosTurn = 0;
            TurnRound();
        }

        // A player who has lost is passed over by recursing, which can itself wrap and start
        // another round.
        if (PlayerPlaying().GetComponent<Player>().getHasLost())
        {
            SkipPlayer();
        } 

        // The turn marker and dice collider change only once the final player is chosen;
        // re-enabling the collider lets the new player click the dice.
        advPlayerMoveText(DicesManager.whosTurn);
        dicesManager.GetComponent<BoxCollider2D>().enabled = true;
        // The give-up button belongs to the player playing; Update shows it again if they are in debt.
        GameOverControl.GameOverBtnOff();
    }

    // Add the round
    public static void TurnRound()
    {
        // round starts at 1, so a new round tax is drawn on rounds 6, 12, 18 and so on.
        DicesManager.round++;
        if(DicesManager.round % 6 == 0)
        {
            RoundTaxControl.RandomRoundTaxPercentage();
        }
    }

    // To re-roll the dice and play again (Pushing the double 6)
    public static void PlayAgain()
    {
        // On a double the end turn button goes off and the dice become clickable again, so the
        // same player rolls once more without SkipPlayer.
        EndTurnControl.EndTurnBtnOff();
        dicesManager.GetComponent<BoxCollider2D>().enabled = true;
    }

    // Moves player n steps from its current position
    public static void MovePlayer(int playerToMove)
    {
        // The gas check below reads the units after setGasController has been given this roll's
        // step count; at 0 the rocket goes to the stop gas instead of travelling.
        rockets[playerToMove].GetComponent<Player>().played();

        rockets[playerToMove].GetComponent<Player>().setGasController(housesToMove);

        if (rockets[playerToMove].GetComponent<Player>().getGasUnits() == 0)
        {
            GoToStopGas(playerToMove);
        }
        else
        {
            rockets[playerToMove].GetComponent<FollowThePath>().travelToNewLocation(housesToMove);
        }

        // Needed in both branches, so the rocket moves whether it heads for the stop gas or the
        // rolled field.
        rockets[playerToMove].GetComponent<FollowThePath>().allowMove();
    }

    // Free player from the gas stop
    public static void FreePlayer(int playerToMove, double bill)
    {
        // The bill is 0 for a free pass and 100 after waiting out the turns; either way gas is
        // refilled, the counter restarted and the tax-adjusted bill debited before the rocket
        // leaves with the current roll.
        rockets[playerToMove].GetComponent<Player>().resetGasUnits();
        rockets[playerToMove].GetComponent<Player>().resetGasController();
        rockets[playerToMove].GetComponent<Player>().setGasController(housesToMove);
        rockets[playerToMove].GetComponent<Player>().decreaseFunds(RoundTaxControl.ApplyRoundTaxPercentage(bill));
        rockets[playerToMove].GetComponent<FollowThePath>().setCurrentWaypoint(10); // Do not activate pop by tricking it's location
        // Must be cleared before MovePlayer, or later rolls would take the stop gas branches in
        // DicesManager again; from waypoint 10, a roll of 7 targets waypoint 17.
        rockets[playerToMove].GetComponent<FollowThePath>().notInStopGas();
        MovePlayer(playerToMove);
    }

    // Locks the playerin the next game round
    public static void GoToStopGas(int playerToMove)
    {
        // skipToStopGas ends the turn and targets waypoint 40, and setStopGasTurnsLeft starts the
        // wait that DicesManager counts down on later rolls.
        rockets[playerToMove].GetComponent<FollowThePath>().skipToStopGas();
        rockets[playerToMove].GetComponent<Player>().setStopGasTurnsLeft();
    }

    // Moves player to the belt
    public static void GoToAsteroidsBelt(int playerToMove)
    {
        // Unlike MovePlayer, this skips the gas check; allowMove starts the trip to waypoint 20,
        // and the belt flag makes the arrival cost a turn.
        rockets[playerToMove].GetComponent<FollowThePath>().skipToAsteroidsBelt();
        rockets[playerToMove].GetComponent<FollowThePath>().allowMove();
    }
}
