using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Per-player state: funds, ship level, gas (0 to 10), gas station lock, owned planets, and turn
/// and bankruptcy flags.
/// </summary>
public class Player : MonoBehaviour {
    private double funds;                                   //Saldo do player
    public string namePlayer;                               //Player name
    private int shipLevel;                                  //Nivel da nave
    private int gasUnits;                                   //unidades de gasolina
    /// <summary>
    /// Distance moved that has not yet been charged as fuel. setGasController takes it off in
    /// bands.
    /// </summary>
    private int gasController;                              //"tempo percorrido ate o momento"
    private int stopGasTurnsLeft;                           //Rodadas restantes parado no gas station
    private bool hasFreeStopGas;                            //Booleano referente ao gas station pass
    private List<GameObject> properties;                    //Properties do player
    private bool hasPlayed;                                 //Se ele já ta checado na rodada
    private bool isLosing;                                  //Se o player está em risco de falencia
    private bool hasLost;                                   //Se o player já quebrou

    // Start is called before the first frame update
    void Start() {
        funds = 2500;                                       //Inicializa o dinheiro inicial com 2500
        shipLevel = 1;                                      //Todos os players começam no level 1 de nave
        gasUnits = 10;                                      //Todos os players começam com 10 de gasolina
        gasController = 0;                                  //Variavel auxiliar de gasolina
        stopGasTurnsLeft = 0;
        hasFreeStopGas = false;
        properties = new List<GameObject>();                //Inicialização da lista de propriedades
        hasPlayed = false;
        isLosing = false;
    }

    public bool getHasLost() {                              //Se o player já falido
        return hasLost;
    }

    public void lost() {                                    //Dá por falido o player
        hasLost = true;
    }

    public bool getIsLosing() {                             //Se o player está com risco de falencia
        return isLosing;
    }

    public void losing() {                                  //Dá risco de falencia o player
        isLosing = true;
    }

    public void notLosing() {                               //Retira o player do risco de falencia
        isLosing = false;
    }

    public bool getHasPlayed() {                            //Se o player já jogou naquela ronda
        return hasPlayed;
    }
    
    public void played() {                                  //Da played pro player
        hasPlayed = true;
    }

    public void resetHasPlayed() {                          //Reseta booleano de verificação de playeds
        hasPlayed = false;
    }

    public string getNamePlayer() {                         //Acessar o nome do player
        return namePlayer;
    }

    public double getFunds() {                              //Acessar saldo do player
        return funds;
    }

    public int getShipLevel() {                             //Acessar Level da nave do player
        return shipLevel;
    }

    public int getGasUnits() {                              //Acessar unidades de gasolina do jogador
        return gasUnits;
    }

    public void resetGasUnits() {                           //Reseta a gasolina pra 10
        gasUnits = 10;
    }

    public void emptyGasUnits() {                           //Zero a gasolina do jogador
        gasUnits = 0;
    }

    public void addGasUnits(int bonusGasUnits) {            //Adiciona a gasolina bonus
        // Clamped to 0..10, so a negative bonus such as the -2 news event stops at an empty tank.
        gasUnits += bonusGasUnits;
        if (gasUnits > 10) {
            gasUnits = 10;
        }
        if (gasUnits < 0) {
            gasUnits = 0;
        }
    }

    public int getStopGasTurnsLeft() {                      //Acessar qnts rodadas ainda pode ficar preso no gas station
        return stopGasTurnsLeft;
    }

    public void setStopGasTurnsLeft() {                     //Setar rodadas pro máximo
        stopGasTurnsLeft = 3;
    }

    public void resetStopGasTurnsLeft() {                   //Resetar rodadas pra 0
        stopGasTurnsLeft = 0;
    }

    public void decreaseStopGasTurnsLeft() {                //Diminui 1 da rodada
        // No floor at 0, so callers must check getStopGasTurnsLeft first.
        stopGasTurnsLeft -= 1;
    }

    public int getGasController() {                         //Retorna auxiliar de controle de gasolina
        return gasController;
    }

    public bool getHasFreeStopGas() {                       //Acessar booleano de pass free gas station
        return hasFreeStopGas;
    }

    public void giveFreeStopGas() {                         //Gerar gas free pass
        hasFreeStopGas = true;
    }

    public void useFreeStopGas() {                          //Usar gas free pass
        hasFreeStopGas = false;
    }

    public void setGasController(int housesMoved) {         //Calcula a gasolina do player conforme tempo percorrido
        gasController += housesMoved;
        // The first band starts at 10 plus 2 for each ship level above 1. For example, at level 3
        // the bands start at 14, 24 and 34.
        int firstBand = 10 + (2 * (shipLevel - 1));
        int secondBand = firstBand + 10;
        int thirdBand = secondBand + 10;
        // Each band starts where the one before ends. Only the amount at the start of a band is
        // taken off, so the leftover carries over to the next move.
        if (gasController >= firstBand && gasController < secondBand) {         //Primeira faixa, perde 1 de gasolina
            gasController -= firstBand;
            gasUnits -= 1;
        }
        else if (gasController >= secondBand && gasController < thirdBand) {    //Segunda faixa, perde 2 de gasolina
            gasController -= secondBand;
            gasUnits -= 2;
        }
        else if (gasController >= thirdBand) {                             //Terceira faixa em diante, perde 3 de gasolina
            gasController -= thirdBand;
            gasUnits -= 3;
        }
        if (gasUnits < 0) {                                         //Nunca fica abaixo de zero
            gasUnits = 0;
        }
    }

    public void resetGasController() {                      //Reseta auxiliar de controle de gasolina
        gasController = 0;
    }

    public void raiseFunds(double receivedFunds) {          //Adiciona quantia financeira ao saldo total do player
        funds += receivedFunds;
    }

    public void decreaseFunds(double fundsWithdrawn) {      //Retira quantia financeira do saldo total do player
        // No floor check, so funds can go negative. Bankruptcy is handled through the isLosing and
        // hasLost flags instead.
        funds -= fundsWithdrawn;
    }

    public void startBonus() {                              //Adiciona 200 mais ajuste da taxa ao saldo do jogador
        funds += RoundTaxControl.ApplyRoundTaxPercentage(200);
    }

    public void shipLevelUp() {                             //Melhora o level da nave
        shipLevel += 1;
    }

    public void buyProperty(GameObject planet) {            //Adiciona planeta comprado à lista de propriedades do jogador
        // Duplicates are not checked, so adding the same planet twice lists it twice.
        properties.Add(planet);
    }

    public List<GameObject> getProperties() {               //Acessar lista de propriedades do jogador
        return properties;
    }
}
