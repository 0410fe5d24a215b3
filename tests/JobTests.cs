/*
 * Plays each job of the game end to end on the board that Scenes builds. Every test starts with
 * NewGame. It then drives play with Move, Click and Press, and checks HUD label text, Player and
 * Planet getters, and the static turn counters on DicesManager. The expected money figures come
 * from the planets table and the starting funds of ¢2500. For example, Mercúrio on Field01 costs
 * 60, mortgages for 30 and levels up for 50.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// One test for each job in JOBS.md, played from the example's scenes.
/// </summary>
public class JobTests
{
    [Fact]
    public void MainMenuStartsTheBoardOrQuits()
    {
        // NewGame leaves the board loaded with Rocket01 present. MainMenu then switches back so
        // the exit button can be tested.
        NewGame();
        Assert.NotNull(Rocket(1));
        MainMenu();
        Press("ExitBtn");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void BoardAndHudStartForFourPlayers()
    {
        NewGame();
        for (int n = 1; n <= 4; n++)
        {
            // Every player starts with ¢2500, a tank of 10 and ship level 1. Only player 1's ">"
            // marker is shown.
            Assert.Equal("Jogador " + n, Text("Player0" + n + "Text"));
            Assert.Equal("¢2500", Text("Player0" + n + "FundsText"));
            Assert.Equal("10", Text("Player0" + n + "GasText"));
            Assert.Equal("1", Text("Player0" + n + "ShipLevelText"));
            Assert.Equal(n == 1, Shown("Player0" + n + "MoveText"));
        }
        Assert.Equal("0%", Text("RoundTaxText"));
        Assert.Equal("0%", Text("FeeText"));
        Assert.True(Shown("EndTurnBtn"));
        // The end-turn button is visible but cannot be pressed until the dice have been rolled.
        Assert.False(CanPress("EndTurnBtn"));
        foreach (var hidden in new[] { "GameOverBtn", "WhoWinsAlert", "GasMenu", "NewsAlert", "PlanetMenu", "PrizeAlert", "SpaceMechanicMenu", "TaxAlert" })
            Assert.False(Shown(hidden), hidden);
    }

    [Fact]
    public void RollMovesTheRocketByTheDice()
    {
        NewGame();
        Click("DicesManager");
        int steps = Face(1) + Face(2);
        Assert.InRange(Face(1), 1, 6);
        Assert.InRange(Face(2), 1, 6);
        Assert.Equal(steps, Field(1));
        // Two dice give 2 to 12 steps. At ship level 1, one gas unit goes only once 10 steps are
        // reached, so 10 drops to 9 only for rolls of 10 or more.
        Assert.Equal(steps >= 10 ? 9 : 10, Player(1).getGasUnits());
        Assert.False(DiceOn);
        Assert.True(CanPress("EndTurnBtn"));
    }

    [Fact]
    public void EndTurnPassesToTheNextPlayerAndCountsRounds()
    {
        NewGame();
        for (int n = 1; n <= 4; n++)
        {
            // Each pass ends a turn in which the player moved 10 steps from field 0. whosTurn then
            // runs 1, 2, 3, 0, and the marker follows it.
            Move(0, 10);
            Press("EndTurnBtn");
            Assert.Equal(n % 4, DicesManager.whosTurn);
            Assert.True(Shown("Player0" + (n % 4 + 1) + "MoveText"));
            Assert.False(Shown("Player0" + n + "MoveText"));
            Assert.True(DiceOn);
            Assert.False(CanPress("EndTurnBtn"));
        }
        // Four end turns bring the turn back to player 1 and advance the round from 1 to 2.
        Assert.Equal(2, DicesManager.round);
    }

    [Fact]
    public void LandingOnAnUnownedPlanetBuysIt()
    {
        NewGame();
        Move(0, 1);
        Assert.Equal("Mercúrio - ¢60", Text("PlanetNameText"));
        Press("PlanetBuyBtn");
        // Buying costs the list price: 2500 - 60 = 2440.
        Assert.Equal(2440, Player(1).getFunds());
        Assert.Same(Rocket(1), Planet(1).getOwner());
        Assert.Contains(Planet(1).gameObject, Player(1).getProperties());
        Assert.False(Shown("PlanetMenu"));
    }

    [Fact]
    public void BrowsingOwnPlanetMortgagesIt()
    {
        NewGame();
        Move(0, 1);
        Press("PlanetBuyBtn");
        // Clicking an owned field opens the menu for browsing. The title shows the level instead
        // of the price.
        Click("Field01");
        Assert.Equal("Mercúrio - Nível: 0", Text("PlanetNameText"));
        Assert.False(Shown("PlanetEvolveBtn"));
        Press("PlanetMortgageBtn");
        Assert.True(Planet(1).getIsMortgaged());
        // Mortgaging pays Mercúrio's mortgagePrice of 30 on top of the 2440.
        Assert.Equal(2440 + 30, Player(1).getFunds());
        Assert.False(Shown("PlanetMenu"));
        Assert.False(DiceOn);
    }

    [Fact]
    public void GasStationFillsTheTank()
    {
        NewGame();
        // The tank drops to 6. Three steps spend no gas, so the station at field 3 offers the 4
        // units needed to fill it, at ¢5 each.
        Player(1).addGasUnits(-4);
        Move(0, 3);
        Assert.Equal("4", Text("GasUnitText"));
        Assert.Equal("¢20", Text("GasPriceText"));
        Press("GasBuyBtn");
        Assert.Equal(10, Player(1).getGasUnits());
        // Paying ¢20 for 4 units leaves 2480. The assertion on timeScale shows the game is running
        // again after the menu closes.
        Assert.Equal(2480, Player(1).getFunds());
        Assert.False(Shown("GasMenu"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void NewsIsShownAndAppliedOnOk()
    {
        NewGame();
        // Starting from 5 units, six steps spend nothing, so the two gas news cases end at 5 - 2 =
        // 3 or 5 + 2 = 7.
        Player(1).addGasUnits(-5);
        Move(0, 6);
        string news = Text("NewsAlertText");
        Press("OK");
        Assert.False(Shown("NewsAlert"));
        double funds = Player(1).getFunds();
        int gas = Player(1).getGasUnits();
        // The news is picked at random. The first 12 characters choose which outcome to check, and
        // an unknown text fails the test.
        switch (news.Substring(0, 12))
        {
            case "Descobriu um": Assert.Equal(2600, funds); break;
            case "Piratas espa": Assert.Equal(2300, funds); break;
            case "Seu tanque f": Assert.Equal(40, Field(1)); Assert.Equal(3, Player(1).getStopGasTurnsLeft()); break;
            case "Vale-tanque!": Assert.True(Player(1).getHasFreeStopGas()); break;
            case "Ganhou uma a": Assert.Equal(2650, funds); Assert.Equal(2450, Player(2).getFunds()); break;
            case "Sua viagem d": Assert.Equal(3, gas); break;
            case "Você encontr": Assert.Equal(7, gas); break;
            case "Você foi peg": Assert.Equal(20, Field(1)); Assert.Equal(1, DicesManager.whosTurn); break;
            case "Mudança no m": Assert.InRange(FeeControl.ApplyFeePercentage(100), 95, 110); break;
            default: Assert.Fail("unknown news: " + news); break;
        }
    }

    [Fact]
    public void PrizeGivesMoneyAndAFullTank()
    {
        NewGame();
        // From 4 units, the prize at field 23 refills the tank to 10 and pays 200, giving 2700.
        Player(1).addGasUnits(-6);
        Move(20, 3);
        Assert.True(Shown("PrizeAlert"));
        Press("OK");
        Assert.Equal(2700, Player(1).getFunds());
        Assert.Equal(10, Player(1).getGasUnits());
    }

    [Fact]
    public void TaxChargesForTheGasLeft()
    {
        NewGame();
        Move(13, 3);
        Assert.True(Shown("TaxAlert"));
        Press("OK");
        // The tank is still full at 10, so the bill is 200 + 5 × 10 = 250, leaving 2250.
        Assert.Equal(2500 - 200 - 5 * 10, Player(1).getFunds());
    }

    [Fact]
    public void SpaceMechanicEvolvesTheShipOfWhoLanded()
    {
        NewGame();
        // Field 30 opens the mechanic. Upgrading costs 50 (2500 to 2450) and passes the turn to
        // player 2.
        Move(27, 3);
        Assert.Equal("Nível atual da nave: 1", Text("SpaceMechanicLevelText"));
        Press("yes");
        Assert.Equal(2, Player(1).getShipLevel());
        Assert.Equal(2450, Player(1).getFunds());
        Assert.Equal(1, DicesManager.whosTurn);
        Move(27, 3);
        Assert.Equal("Nível atual da nave: 1", Text("SpaceMechanicLevelText"));
        Press("no");
        Assert.False(Shown("SpaceMechanicMenu"));
        Assert.Equal(1, Player(2).getShipLevel());
        // Four level-ups take player 2 from 1 to 5.
        for (int level = 1; level < 5; level++) Player(2).shipLevelUp();
        Move(27, 3); // level 5: no menu, and nothing left to open it on a later field
        Assert.False(Shown("SpaceMechanicMenu"));
        GameControl.NewsPlayer(0, 0, 2); // to the stop gas, arriving in player 3's turn
        // Lets the move to the stop gas finish. Field(2) then confirms that rocket 2 arrived at
        // 40.
        Engine.RunFrames(Program.FramesPerCommand);
        Assert.Equal(40, Field(2));
        Assert.False(Shown("SpaceMechanicMenu"));
    }

    [Fact]
    public void AsteroidBeltEndsTheTurnAndSkipsTheNext()
    {
        NewGame();
        // Landing on field 20 passes the turn at once.
        Move(17, 3);
        Assert.Equal(1, DicesManager.whosTurn);
        OthersPlayQuietTurns();
        // After the others play, player 1's next turn is skipped as well. The turn lands on player
        // 2 in round 2.
        Assert.Equal(1, DicesManager.whosTurn);
        Assert.Equal(2, DicesManager.round);
    }

    [Fact]
    public void StopGasHoldsThePlayerThenReleasesForABill()
    {
        NewGame();
        // One unit left and ten steps at level 1 empty the tank, which sends the rocket to field
        // 40 with 3 turns to wait.
        Player(1).addGasUnits(-9);
        Move(0, 10);
        Assert.Equal(40, Field(1));
        Assert.Equal(1, DicesManager.whosTurn);
        Assert.Equal(3, Player(1).getStopGasTurnsLeft());
        OthersPlayQuietTurns();
        Player(1).resetStopGasTurnsLeft();
        Click("DicesManager");
        Assert.False(Rocket(1).GetComponent<FollowThePath>().isInStopGas());
        // On release the rocket leaves from field 10 by the new roll, and ¢100 is charged.
        Assert.Equal(10 + Face(1) + Face(2), Field(1));
        Assert.Equal(2400, Player(1).getFunds());
        Assert.InRange(Player(1).getGasUnits(), 8, 10);
    }

    [Fact]
    public void BankruptPlayersGiveUpUntilOneWins()
    {
        NewGame();
        Move(0, 1);
        Press("PlanetBuyBtn");
        // Pushing each of players 1 to 3 below zero and running a frame blocks end-turn. The
        // player then has to give up.
        for (int n = 1; n <= 3; n++)
        {
            Player(n).decreaseFunds(3000);
            Engine.RunFrame();
            Assert.False(CanPress("EndTurnBtn"));
            Press("GameOverBtn");
            Assert.True(Player(n).getHasLost());
        }
        // The bankrupt owner's planet returns to having no owner.
        Assert.Null(Planet(1).getOwner());
        Assert.Equal("Jogador 4 GANHOU!", Text("WhoWinsText"));
        // Player 4 wins, and timeScale stays at 0 until the main menu is loaded.
        Assert.Equal(0f, Time.timeScale);
        Press("MainMenuBtn");
        Assert.True(Shown("NewGameBtn"));
    }
}
