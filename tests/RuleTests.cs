/*
 * Checks the rules beneath the jobs on the same board: gas bands, the start bonus, round tax,
 * rent, evolving, mortgage fees, turn skipping, the gas menu limits, stop-gas exits and the
 * give-up button. Most tests set up state through Player setters or static calls such as
 * EndTurnControl.EndTurn and GameControl.NewsPlayer. Each then drives a single action and checks
 * exact amounts traced from the planets table and the starting ¢2500.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void GasIsSpentInBandsThatGrowWithTheShipLevel()
    {
        NewGame();
        var player = Player(1);
        // At level 1, 9 steps spend nothing. Adding 3 reaches 12, which spends one unit for the
        // first band of 10 and keeps 2.
        player.setGasController(9);
        Assert.Equal(10, player.getGasUnits());
        player.setGasController(3); // 12 moved: first band, the 2 left carry over
        Assert.Equal(9, player.getGasUnits());
        Assert.Equal(2, player.getGasController());
        player.setGasController(18); // 20: second band
        Assert.Equal(7, player.getGasUnits());
        player.setGasController(30); // 30: third band
        Assert.Equal(4, player.getGasUnits());
        // The first 40 takes the tank from 4 to 0. The second 40 leaves it at 0.
        player.setGasController(40);
        player.setGasController(40);
        Assert.Equal(0, player.getGasUnits());

        var upgraded = Player(2);
        upgraded.shipLevelUp();
        upgraded.shipLevelUp();
        upgraded.setGasController(13); // level 3: the first band starts at 14
        Assert.Equal(10, upgraded.getGasUnits());
        // One more step reaches 14, which spends the first unit.
        upgraded.setGasController(1);
        Assert.Equal(9, upgraded.getGasUnits());
    }

    [Fact]
    public void PassingTheStartPaysTheBonus()
    {
        NewGame();
        // 35 + 8 wraps round to field 3 and pays the ¢200 bonus for passing the start.
        Move(35, 8);
        Assert.Equal(3, Field(1));
        Assert.Equal(2700, Player(1).getFunds());
    }

    [Fact]
    public void EverySixthRoundDrawsARoundTaxThatScalesPrices()
    {
        NewGame();
        // Sixteen end turns make four rounds, reaching round 5. No tax is drawn yet, so prices
        // pass through unchanged.
        for (int turn = 0; turn < 4 * 4; turn++) EndTurnControl.EndTurn();
        Assert.Equal(5, DicesManager.round);
        Assert.Equal(100, RoundTaxControl.ApplyRoundTaxPercentage(100));
        for (int turn = 0; turn < 4; turn++) EndTurnControl.EndTurn();
        Engine.RunFrame();
        Assert.Equal(6, DicesManager.round);
        // At round 6 a tax between -50% and 100% is drawn. With 20%, for example, Mercúrio costs
        // 60 × 120 / 100 = 72.
        double tax = double.Parse(Text("RoundTaxText").TrimEnd('%'));
        Assert.InRange(tax, -50, 100);
        Move(0, 1);
        double price = 60 * (100 + tax) / 100;
        Assert.Equal("Mercúrio - ¢" + price, Text("PlanetNameText"));
        Press("PlanetBuyBtn");
        Assert.Equal(2500 - price, Player(1).getFunds(), 6);
    }

    [Fact]
    public void RentTakenFromThePayerIsWhatTheOwnerGets()
    {
        NewGame();
        Move(0, 1);
        Press("PlanetBuyBtn");
        Press("EndTurnBtn");
        // Draws a new tax, then scales the level-0 rent of 6 so the expected payment uses the same
        // rate.
        RoundTaxControl.RandomRoundTaxPercentage();
        double rent = RoundTaxControl.ApplyRoundTaxPercentage(6);
        Move(0, 1);
        Assert.Equal("Jogador 2 paga ¢" + rent + " para Jogador 1", Text("PlanetRentText"));
        Press("PlanetOkBtn");
        // The payer loses exactly what the owner gains, compared to 6 decimal places.
        Assert.Equal(2500 - rent, Player(2).getFunds(), 6);
        Assert.Equal(2440 + rent, Player(1).getFunds(), 6);
    }

    [Fact]
    public void OwnPlanetEvolvesUpToTheMaximumLevel()
    {
        NewGame();
        Move(0, 1);
        Press("PlanetBuyBtn");
        Move(0, 1);
        // Each landing on an owned planet can evolve it one level, at 50 per level.
        Press("PlanetEvolveBtn");
        Assert.Equal(1, Planet(1).getCurrentRentLevel());
        Assert.Equal(2440 - 50, Player(1).getFunds());
        for (int level = 2; level <= 4; level++)
        {
            Move(0, 1);
            Press("PlanetEvolveBtn");
        }
        Move(0, 1);
        Press("PlanetEvolveBtn"); // reaching level 5 charges the total exploration price
        // Four evolutions at 50 plus the fifth at 250 come to 450, so 2440 - 450 = 1990.
        Assert.Equal(2440 - 4 * 50 - 250, Player(1).getFunds());
        Move(0, 1);
        Assert.Equal("Mercúrio - Nível: MAX", Text("PlanetNameText"));
        Assert.False(Shown("PlanetEvolveBtn"));
        Press("PlanetOkMaxLevelBtn");
        Assert.Equal(5, Planet(1).getCurrentRentLevel());
    }

    [Fact]
    public void DecliningOrBrowsingLeavesThePlanetAndGivesTheDiceBack()
    {
        NewGame();
        Move(0, 1);
        Press("PlanetNoBuyBtn");
        Assert.Null(Planet(1).getOwner());
        Assert.Equal(2500, Player(1).getFunds());

        NewGame();
        // Browsing Field05 turns the dice off until the OK button returns them.
        Click("Field05");
        Assert.False(DiceOn);
        Press("PlanetOkNotInPlanetBtn");
        Assert.True(DiceOn);
        Planet(5).setOwner(Rocket(2));
        // When the field belongs to another player, browsing shows only the owner. It offers
        // neither paying rent nor mortgaging.
        Click("Field05");
        Assert.Equal("Este planeta pertence a Jogador 2!", Text("PlanetRentText"));
        Assert.False(Shown("PlanetOkBtn")); // no rent is paid by browsing
        Assert.False(Shown("PlanetMortgageBtn"));
    }

    [Fact]
    public void DismortgageChargesTheFeeForEachRound()
    {
        NewGame();
        Move(0, 1);
        Press("PlanetBuyBtn");
        Click("Field01");
        Press("PlanetMortgageBtn");
        Click("Field01");
        Press("PlanetDismortgageBtn"); // same round: no fee
        Assert.Equal(2440, Player(1).getFunds());
        Click("Field01");
        Press("PlanetMortgageBtn");
        DicesManager.round += 2;
        Click("Field01");
        Assert.True(Shown("PlanetDismortgageBtn"));
        Press("PlanetDismortgageBtn");
        Assert.False(Planet(1).getIsMortgaged());
        // The repayment of 30 plus 30 for each of the 2 rounds comes to 90, so 2470 - 90 = 2380.
        Assert.Equal(2440 - 2 * 30, Player(1).getFunds());
    }

    [Fact]
    public void EndTurnPassesOverPlayersWhoHaveLost()
    {
        NewGame();
        // With players 2 and 3 out, the turn goes from player 1 to player 4, then wraps to player
        // 1 and starts round 2.
        Player(2).lost();
        Player(3).lost();
        EndTurnControl.EndTurn();
        Assert.Equal(3, DicesManager.whosTurn);
        EndTurnControl.EndTurn();
        Assert.Equal(0, DicesManager.whosTurn);
        Assert.Equal(2, DicesManager.round);
    }

    [Fact]
    public void GasMenuAmountStaysBetweenZeroAndWhatFillsTheTank()
    {
        NewGame();
        // The tank is at 8, so the station proposes 2 units. Pressing plus stays at 2, and minus
        // stops at 0.
        Player(1).addGasUnits(-2);
        Move(0, 3);
        Press("GasUnitPlusBtn");
        Assert.Equal("2", Text("GasUnitText"));
        for (int i = 0; i < 3; i++) Press("GasUnitMinusBtn");
        Assert.Equal("0", Text("GasUnitText"));
        Press("GasUnitPlusBtn");
        Assert.Equal("¢5", Text("GasPriceText"));
        Press("GasNoBuyBtn");
        // Declining keeps the tank at 8 and leaves the funds untouched.
        Assert.Equal(8, Player(1).getGasUnits());
        Assert.Equal(2500, Player(1).getFunds());
        Assert.False(Shown("GasMenu"));
    }

    [Fact]
    public void FreePassLeavesTheStopGasForNothing()
    {
        NewGame();
        GameControl.NewsPlayer(0, 0, 2); // empty tank: to the stop gas
        Engine.RunFrames(Program.FramesPerCommand);
        Assert.Equal(40, Field(1));
        for (int n = 2; n <= 4; n++) EndTurnControl.EndTurn();
        // The free pass lets the rocket leave from field 10 by the roll. It costs nothing and is
        // used up.
        Player(1).giveFreeStopGas();
        Click("DicesManager");
        Assert.Equal(10 + Face(1) + Face(2), Field(1));
        Assert.False(Rocket(1).GetComponent<FollowThePath>().isInStopGas());
        Assert.False(Player(1).getHasFreeStopGas());
        Assert.Equal(2500, Player(1).getFunds());
        Assert.InRange(Player(1).getGasUnits(), 8, 10);
    }

    [Fact]
    public void WaitingInTheStopGasTicksOrRollsAgainOnDoubles()
    {
        NewGame();
        GameControl.NewsPlayer(0, 0, 2);
        for (int n = 2; n <= 4; n++) EndTurnControl.EndTurn();
        Click("DicesManager");
        Assert.Equal(40, Field(1));
        // A double keeps player 1 at the stop gas and rolling again. Otherwise the wait drops from
        // 3 to 2 and the turn passes to player 2.
        if (Face(1) == Face(2))
        {
            Assert.Equal(0, DicesManager.whosTurn);
            Assert.True(DiceOn);
            Assert.False(CanPress("EndTurnBtn"));
        }
        else
        {
            Assert.Equal(2, Player(1).getStopGasTurnsLeft());
            Assert.Equal(1, DicesManager.whosTurn);
        }
    }

    [Fact]
    public void RecoveredFundsHideTheGiveUpButtonAgain()
    {
        NewGame();
        // Rolls first so that end-turn could be pressed. Going into debt then shows the give-up
        // button, and recovering hides it again.
        Click("DicesManager");
        Player(1).decreaseFunds(3000);
        Engine.RunFrame();
        Assert.True(Shown("GameOverBtn"));
        Player(1).raiseFunds(3000);
        Engine.RunFrame();
        Assert.False(Shown("GameOverBtn"));
        Assert.True(CanPress("EndTurnBtn"));
    }

    [Fact]
    public void TheGiveUpButtonStaysWithThePlayerInDebtWhenTheBeltPassesTheTurn()
    {
        NewGame();
        Player(1).decreaseFunds(3000);
        // The belt passes the turn at once. The give-up button stays hidden through the others'
        // turns and player 1's skipped turn, and shows again once player 1 is back to play.
        Move(17, 3);
        Assert.Equal(1, DicesManager.whosTurn);
        Assert.False(Shown("GameOverBtn"));
        OthersPlayQuietTurns(); // the belt also skips player 1's next turn
        Assert.False(Shown("GameOverBtn"));
        OthersPlayQuietTurns();
        Assert.Equal(0, DicesManager.whosTurn);
        Assert.True(Shown("GameOverBtn"));
    }
}
