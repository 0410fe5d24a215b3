/*
 * Drives the one planet menu shared by every planet. Start loads the card sprites and caches the
 * menu's texts and buttons. OpenPlanetMenu stores the chosen planet in a static field, fills in
 * its card and title, and calls one layout method that switches some buttons on and the rest off.
 * PlanetsBtns call back into the static actions here, which pass the stored planet to GameControl.
 * The menu pauses time while it is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlanetsControl : MonoBehaviour {
    
    /// <summary>
    /// Indexed directly by Planet.getColorCode, so every color code must be a valid index into this
    /// array.
    /// </summary>
    private static Sprite[] planetCards;
    private static GameObject planetMenu;
    private static GameObject planetMenuPanel;
    private static GameObject planetNameText;
    private static GameObject planetVariableText;
    private static GameObject planetFixedText;
    private static GameObject planetRentText;
    /// <summary>
    /// The planet the menu was last opened for. Purchase, evolve, rent and mortgage actions all act
    /// on it, so they only make sense after OpenPlanetMenu.
    /// </summary>
    private static GameObject planet;

    /// <summary>
    /// Which of these buttons are visible depends on the layout method OpenPlanetMenu picks.
    /// </summary>
    private static GameObject planetOkBtn;
    private static GameObject planetOkMaxLevelBtn;
    private static GameObject planetNoBuyBtn;
    private static GameObject planetBuyBtn;
    private static GameObject planetEvolveBtn;
    private static GameObject planetOkNotInPlanetBtn;
    private static GameObject planetNoBuyNotInPlanetBtn;
    private static GameObject planetMortgageBtn;
    private static GameObject planetDismortgageBtn;

    // Start is called before the first frame update
    void Start() {
        planetCards = Resources.LoadAll<Sprite>("PlanetCards");
        // Children are found under Canvas with Transform.Find, which reaches inactive objects, so
        // the menu can start hidden.
        planetMenu = GetChildWithName(GameObject.Find("Canvas"), "PlanetMenu");
        planetMenuPanel = GetChildWithName(planetMenu, "PlanetMenuPanel");
        planetNameText = GetChildWithName(planetMenu, "PlanetNameText");
        planetVariableText = GetChildWithName(planetMenu, "PlanetVariableText");
        planetFixedText = GetChildWithName(planetMenu, "PlanetFixedText");
        planetRentText = GetChildWithName(planetMenu, "PlanetRentText");
        planetOkBtn = GetChildWithName(planetMenu, "PlanetOkBtn");
        planetOkMaxLevelBtn = GetChildWithName(planetMenu, "PlanetOkMaxLevelBtn");
        planetBuyBtn = GetChildWithName(planetMenu, "PlanetBuyBtn");
        planetNoBuyBtn = GetChildWithName(planetMenu, "PlanetNoBuyBtn");
        planetEvolveBtn = GetChildWithName(planetMenu, "PlanetEvolveBtn");
        planetOkNotInPlanetBtn = GetChildWithName(planetMenu, "PlanetOkNotInPlanetBtn");
        planetNoBuyNotInPlanetBtn = GetChildWithName(planetMenu, "PlanetNoBuyNotInPlanetBtn");
        planetMortgageBtn = GetChildWithName(planetMenu, "PlanetMortgageBtn");
        planetDismortgageBtn = GetChildWithName(planetMenu, "PlanetDismortgageBtn");
    }

    //Abre menu de planeta - Situation = 1 se aberto ao clicar no planeta
    public static void OpenPlanetMenu(GameObject planetWaypoint, int situation) {
        // Stored first, because the layout methods read this static field instead of taking the
        // planet as a parameter.
        planet = planetWaypoint;
        // Example: a planet with color code 2 gets planetCards[2] as its panel background.
        planetMenuPanel.GetComponent<Image>().sprite = planetCards[planetWaypoint.GetComponent<Planet>().getColorCode()];
        planetNameText.GetComponent<Text>().text = planetWaypoint.GetComponent<Planet>().getNamePlanet();
        // Case 0 offers buying, paying rent or evolving. Case 1 offers only a close button plus,
        // for the owner, mortgage or dismortgage. Any other value still opens the menu, with
        // buttons left as the last layout set them.
        switch (situation) {
            case 0:
                // A null owner means the planet is unbought, so the title shows the tax-adjusted
                // purchase price instead of a level.
                if (planetWaypoint.GetComponent<Planet>().getOwner() == null) {
                    planetNameText.GetComponent<Text>().text = planetNameText.GetComponent<Text>().text + " - ¢" + RoundTaxControl.ApplyRoundTaxPercentage(planetWaypoint.GetComponent<Planet>().getPrice()).ToString();
                    FirstBuy();
                }
                else {
                    // Level 5 is shown as MAX, matching the last of the six rent values that
                    // getAllPricesString lists.
                    planetNameText.GetComponent<Text>().text = planetNameText.GetComponent<Text>().text + " - Nível: "
                        + (planetWaypoint.GetComponent<Planet>().getCurrentRentLevel() == 5 ? "MAX" : planetWaypoint.GetComponent<Planet>().getCurrentRentLevel().ToString());
                    // At level 5 the owner gets only an OK button, so evolving is not offered past
                    // the last rent level.
                    if (planetWaypoint.GetComponent<Planet>().getOwner() == GameControl.PlayerPlaying()) {
                        if (planetWaypoint.GetComponent<Planet>().getCurrentRentLevel() == 5) {
                            MaxLevel();
                        }
                        else {
                            OwnerPlaying();
                        }
                    }
                    else {
                        // Any other owner leads to the rent layout, whose OK button pays the rent.
                        NotOwnerPlaying();
                    }
                }
                // The price table text is filled in every case, even where the layout hides it.
                planetVariableText.GetComponent<Text>().text = planetWaypoint.GetComponent<Planet>().getAllPricesString();
                break;
            case 1:
                if (planetWaypoint.GetComponent<Planet>().getOwner() == null) {
                    planetNameText.GetComponent<Text>().text = planetNameText.GetComponent<Text>().text + " - ¢" + RoundTaxControl.ApplyRoundTaxPercentage(planetWaypoint.GetComponent<Planet>().getPrice()).ToString();
                    FirstBuyNotInPlanet();
                }
                else {
                    planetNameText.GetComponent<Text>().text = planetNameText.GetComponent<Text>().text + " - Nível: "
                        + (planetWaypoint.GetComponent<Planet>().getCurrentRentLevel() == 5 ? "MAX" : planetWaypoint.GetComponent<Planet>().getCurrentRentLevel().ToString());
                    // When the menu is opened by a click, the level does not matter; the owner
                    // always sees the mortgage choice.
                    if (planetWaypoint.GetComponent<Planet>().getOwner() == GameControl.PlayerPlaying()) {
                        OwnerPlayingNotInPlanet();
                    }
                    else {
                        NotOwnerPlayingNotInPlanet();
                    }
                }
                planetVariableText.GetComponent<Text>().text = planetWaypoint.GetComponent<Planet>().getAllPricesString();
                break;
        }

        // Scaled time stays frozen until ClosePlanetMenu sets the time scale back to 1.
        planetMenu.SetActive(true);
        Time.timeScale = 0;
    }

    public static void ClosePlanetMenu() {      //Fecha o menu do planeta
        // Closing does not re-enable the dice; PlanetsBtns does that for the click-opened layouts.
        planetMenu.SetActive(false);
        Time.timeScale = 1;
    }

    //Planeta sem dono, com opção de compra
    public static void FirstBuy() {
        // Each layout sets all twelve toggled objects, so nothing from an earlier opening stays
        // visible. Here only buy, decline and the price table show.
        planetBuyBtn.SetActive(true);
        planetNoBuyBtn.SetActive(true);
        planetOkBtn.SetActive(false);
        planetEvolveBtn.SetActive(false);
        planetOkMaxLevelBtn.SetActive(false);
        planetRentText.SetActive(false);
        planetVariableText.SetActive(true);
        planetFixedText.SetActive(true);
        planetOkNotInPlanetBtn.SetActive(false);
        planetNoBuyNotInPlanetBtn.SetActive(false);
        planetMortgageBtn.SetActive(false);
        planetDismortgageBtn.SetActive(false);
    }

    //Planeta sem dono, acessado ao clicar no planeta
    public static void FirstBuyNotInPlanet() {
        // Only the price table and a close button show, so an unowned planet can be inspected here
        // but not bought.
        planetBuyBtn.SetActive(false);
        planetNoBuyBtn.SetActive(false);
        planetOkBtn.SetActive(false);
        planetEvolveBtn.SetActive(false);
        planetOkMaxLevelBtn.SetActive(false);
        planetRentText.SetActive(false);
        planetVariableText.SetActive(true);
        planetFixedText.SetActive(true);
        planetOkNotInPlanetBtn.SetActive(true);
        planetNoBuyNotInPlanetBtn.SetActive(false);
        planetMortgageBtn.SetActive(false);
        planetDismortgageBtn.SetActive(false);
    }

    //Planeta que já é de um dono sendo acessado pelo menu do dono
    public static void OwnerPlaying() {
        // The decline button serves as the close button beside evolve.
        planetBuyBtn.SetActive(false);
        planetNoBuyBtn.SetActive(true);
        planetOkBtn.SetActive(false);
        planetEvolveBtn.SetActive(true);
        planetOkMaxLevelBtn.SetActive(false);
        planetRentText.SetActive(false);
        planetVariableText.SetActive(true);
        planetFixedText.SetActive(true);
        planetOkNotInPlanetBtn.SetActive(false);
        planetNoBuyNotInPlanetBtn.SetActive(false);
        planetMortgageBtn.SetActive(false);
        planetDismortgageBtn.SetActive(false);
    }

    //Planeta que já é de um dono sendo acessado pelo dono ao clicar no planeta
    public static void OwnerPlayingNotInPlanet() {
        // Shows the owner's close button and exactly one of mortgage or dismortgage, chosen by the
        // planet's current state.
        planetBuyBtn.SetActive(false);
        planetNoBuyBtn.SetActive(false);
        planetOkBtn.SetActive(false);
        planetEvolveBtn.SetActive(false);
        planetOkMaxLevelBtn.SetActive(false);
        planetRentText.SetActive(false);
        planetVariableText.SetActive(true);
        planetFixedText.SetActive(true);
        planetOkNotInPlanetBtn.SetActive(false);
        planetNoBuyNotInPlanetBtn.SetActive(true);

        // Example: a mortgaged planet shows only Dismortgage, so it cannot be mortgaged twice
        // through this menu.
        if (planet.GetComponent<Planet>().getIsMortgaged()) {
            planetDismortgageBtn.SetActive(true);
            planetMortgageBtn.SetActive(false);
        }
        else {
            planetDismortgageBtn.SetActive(false);
            planetMortgageBtn.SetActive(true);
        }
    }

    //Planeta de outro dono: o jogador atual paga o aluguel
    public static void NotOwnerPlaying() {
        // The price table is hidden and the rent line takes its place.
        planetBuyBtn.SetActive(false);
        planetNoBuyBtn.SetActive(false);
        planetOkBtn.SetActive(true);
        planetEvolveBtn.SetActive(false);
        planetOkMaxLevelBtn.SetActive(false);
        planetRentText.SetActive(true);
        planetVariableText.SetActive(false);
        planetFixedText.SetActive(false);
        planetOkNotInPlanetBtn.SetActive(false);
        planetNoBuyNotInPlanetBtn.SetActive(false);
        planetMortgageBtn.SetActive(false);
        planetDismortgageBtn.SetActive(false);

        // The amount is the tax-adjusted rent for the planet's current level. getOwner is non-null
        // here because OpenPlanetMenu checks it before calling.
        planetRentText.GetComponent<Text>().text = GameControl.PlayerPlaying().GetComponent<Player>().getNamePlayer() 
            + " paga ¢" + RoundTaxControl.ApplyRoundTaxPercentage(planet.GetComponent<Planet>().getCurrentRentPrice()).ToString() 
            + " para " + planet.GetComponent<Planet>().getOwner().GetComponent<Player>().getNamePlayer();
    }

    //Planeta de outro dono acessado ao clicar no planeta
    public static void NotOwnerPlayingNotInPlanet() {
        planetBuyBtn.SetActive(false);
        planetNoBuyBtn.SetActive(false);
        planetOkBtn.SetActive(false);
        planetEvolveBtn.SetActive(false);
        planetOkMaxLevelBtn.SetActive(false);
        planetRentText.SetActive(true);
        planetVariableText.SetActive(false);
        planetFixedText.SetActive(false);
        planetOkNotInPlanetBtn.SetActive(true);
        planetNoBuyNotInPlanetBtn.SetActive(false);
        planetMortgageBtn.SetActive(false);
        planetDismortgageBtn.SetActive(false);

        // Names the owner only; this layout charges nothing.
        planetRentText.GetComponent<Text>().text = "Este planeta pertence a "
            + planet.GetComponent<Planet>().getOwner().GetComponent<Player>().getNamePlayer() + "!";
    }

    //Planeta que já é de um dono no seu level máximo sendo acessado pelo seu dono
    public static void MaxLevel() {
        // Only the OK button and the rent line show; the price table is hidden.
        planetBuyBtn.SetActive(false);
        planetNoBuyBtn.SetActive(false);
        planetOkBtn.SetActive(false);
        planetEvolveBtn.SetActive(false);
        planetOkMaxLevelBtn.SetActive(true);
        planetVariableText.SetActive(false);
        planetFixedText.SetActive(false);
        planetRentText.SetActive(true);
        planetOkNotInPlanetBtn.SetActive(false);
        planetNoBuyNotInPlanetBtn.SetActive(false);
        planetMortgageBtn.SetActive(false);
        planetDismortgageBtn.SetActive(false);
    }


    public static void PurchasePlanet() {       //Comprar planeta
        // Passes the planet stored by OpenPlanetMenu; GameControl.BuyPlanet carries out the
        // purchase.
        GameControl.BuyPlanet(planet);
    }

    public static void PurchasePlanetEvolution() {      //Melhorar planeta
        GameControl.EvolvePlanet(planet);
    }

    public static void PayRentToPlayer() {              //Pagar aluguel
        GameControl.PayRent(planet);
    }

    public static void MortgagePlanet() {
        // Reached only from the click-opened owner layout, the only one that shows the mortgage
        // buttons.
        GameControl.Mortgage(planet);
    }

    public static void DismortgagePlanet() {
        GameControl.Dismortgage(planet);
    }

    /// <summary>
    /// Transform.Find matches direct children or slash-separated paths, not the whole subtree, and
    /// null is returned when nothing matches.
    /// </summary>
    private static GameObject GetChildWithName(GameObject obj, string name) {
        Transform trans = obj.transform.Find(name);
        if (trans != null) {
        return trans.gameObject;
        } else {
        return null;
        }
    }
}
