/*
 * Handlers for the planet menu's buttons. Each forwards one action to PlanetsControl and then
 * closes the menu. The handlers for the click-opened layouts also re-enable the dice collider that
 * Planet.OnMouseDown disables. They do this only if the current player has not yet played, so a
 * player who has moved cannot roll again.
 */
using UnityEngine;

public class PlanetsBtns : MonoBehaviour {
    public void PlanetNoBuyBtn() {
        PlanetsControl.ClosePlanetMenu();
    }

    public void PlanetOkBtn() {
        // Rent is charged only through this button, which appears only in the layout for another
        // player's planet.
        PlanetsControl.PayRentToPlayer();
        PlanetsControl.ClosePlanetMenu();
    }

    public void PlanetOkMaxLevelBtn() {
        PlanetsControl.ClosePlanetMenu();
    }

    public void PlanetBuyBtn() {
        PlanetsControl.PurchasePlanet();
        PlanetsControl.ClosePlanetMenu();
    }

    public void PlanetEvolveBtn() {
        PlanetsControl.PurchasePlanetEvolution();
        PlanetsControl.ClosePlanetMenu();
    }

    public void PlanetOkNotInPlanetBtn() {
        // Without this, the dice would stay unclickable after a player inspects a planet before
        // rolling.
        if (!GameControl.PlayerPlaying().GetComponent<Player>().getHasPlayed()) {
            GameObject.Find("DicesManager").GetComponent<BoxCollider2D>().enabled = true;
        }
        PlanetsControl.ClosePlanetMenu();
    }

    public void PlanetNoBuyInPlanetBtn() {
        if (!GameControl.PlayerPlaying().GetComponent<Player>().getHasPlayed()) {
            GameObject.Find("DicesManager").GetComponent<BoxCollider2D>().enabled = true;
        }
        PlanetsControl.ClosePlanetMenu();
    }

    public void PlanetMortgageBtn() {
        if (!GameControl.PlayerPlaying().GetComponent<Player>().getHasPlayed()) {
            GameObject.Find("DicesManager").GetComponent<BoxCollider2D>().enabled = true;
        }
        PlanetsControl.MortgagePlanet();
        PlanetsControl.ClosePlanetMenu();
    }

    public void PlanetDismortgageBtn() {
        if (!GameControl.PlayerPlaying().GetComponent<Player>().getHasPlayed()) {
            GameObject.Find("DicesManager").GetComponent<BoxCollider2D>().enabled = true;
        }
        PlanetsControl.DismortgagePlanet();
        PlanetsControl.ClosePlanetMenu();
    }
}
