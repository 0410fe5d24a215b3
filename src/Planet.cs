using UnityEngine;

/// <summary>
/// A board space that can be bought. Its rent level indexes rentPrices and runs from 0 up to 5,
/// which is shown as the maximum.
/// </summary>
public class Planet : MonoBehaviour {
    [SerializeField] private float price;               //Preço para compra
    [SerializeField] private string namePlanet;         //nome do planeta
    [SerializeField] private int colorCode;             //Código de cor para o register Card do planeta
    /// <summary>
    /// Must have at least 6 entries; getAllPricesString reads indices 0 to 5.
    /// </summary>
    [SerializeField] private double[] rentPrices;
    [SerializeField] private double levelUpPrice;       //Preço de melhoria
    [SerializeField] private double totalExplorationPrice; //Preço de exploração
    [SerializeField] private double mortgagePrice;  //Preço de hipoteca
    GameObject owner;                                   //jogador que ganha caso alguém caia no planeta
    int currentRentLevel;                               //Level atual de renda
    bool isMortgaged;                                   //Se o planeta em questão esta hipotecado ou não
    private int roundOfMortgage;                        //Ronda que ocorreu a hipoteca

    // Start is called before the first frame update
    void Start() {
        currentRentLevel = 0;
        isMortgaged = false;
    }
    void OnMouseDown() {
        // Situation 1 means a browse view opened by clicking, not by landing on the planet.
        PlanetsControl.OpenPlanetMenu(this.gameObject, 1);
        // The dice are turned back on by the PlanetsBtns handlers only if the player has not yet
        // played.
        GameObject.Find("DicesManager").GetComponent<BoxCollider2D>().enabled = false;  //Impede de clicar nos dados enquanto estiver no menu do planeta
    }

    public int getColorCode() {             //Cor da carta do planeta
        return colorCode;
    }

    public string getNamePlanet() {             //Nome do planeta
        return namePlanet;
    }

    public double getPrice() {                  //Preço de compra do planeta
        return price;
    }

    public GameObject getOwner() {              //Dono do planeta
        return owner;
    }

    public void setOwner(GameObject owner) {    //Define quem é o dono do planeta
        this.owner = owner;
    }

    public void evolve() {                      //Atualiza o nivel do planeta
        // There is no cap here. Callers must stop at level 5, or getCurrentRentPrice will read
        // past rentPrices.
        currentRentLevel += 1;
    }

    public double getCurrentRentPrice() {       //Retorna o preço de aluguel do planeta conforme seu level
        return rentPrices[currentRentLevel];
    }

    public string getAllPricesString() {        //Todos os precos do planeta em string
        // Every value is scaled by the round tax, as the prices charged are.
        return (RoundTaxControl.ApplyRoundTaxPercentage(rentPrices[0]).ToString() + "\n" + RoundTaxControl.ApplyRoundTaxPercentage(rentPrices[1]).ToString() + "\n" + RoundTaxControl.ApplyRoundTaxPercentage(rentPrices[2]).ToString() + "\n" + RoundTaxControl.ApplyRoundTaxPercentage(rentPrices[3]).ToString() + "\n" + RoundTaxControl.ApplyRoundTaxPercentage(rentPrices[4]).ToString() + "\n" + RoundTaxControl.ApplyRoundTaxPercentage(rentPrices[5]).ToString()
         + "\n\n" + RoundTaxControl.ApplyRoundTaxPercentage(levelUpPrice).ToString() + "\n" + RoundTaxControl.ApplyRoundTaxPercentage(totalExplorationPrice).ToString() + "\n" + RoundTaxControl.ApplyRoundTaxPercentage(mortgagePrice).ToString());
    }

    public int getCurrentRentLevel() {
        return currentRentLevel;
    }

    public double getTotalExplorationPrice() {
        return totalExplorationPrice;
    }

    public double getLevelUpPrice() {
        return levelUpPrice;
    }

    public void mortgage() {        //Hipoteca o planeta
        // Records the round of the mortgage so that later rounds can be measured against it.
        // dismortgage leaves this value as it is.
        roundOfMortgage = DicesManager.round;
        isMortgaged = true;
    }

    public void dismortgage() {     //Retira a hipoteca do planeta
        isMortgaged = false;
    }

    public bool getIsMortgaged() {
        return isMortgaged;
    }

    public double getMortgagePrice() {
        return mortgagePrice;
    }

    public int getRoundOfMortgage() {
        return roundOfMortgage;
    }
}
