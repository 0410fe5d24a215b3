/*
 * Handlers for the gas menu's buttons, each forwarding to GasPointsControl. Buying always closes
 * the menu right after the purchase call.
 */
using UnityEngine;

public class GasPointsBtns : MonoBehaviour {
    public void GasNoBuyBtn() {
        GasPointsControl.CloseGasMenu();
    }

    public void GasBuyBtn() {
        GasPointsControl.BuyGas();
        GasPointsControl.CloseGasMenu();
    }

    public void GasUnitPlusBtn() {
        GasPointsControl.IncreaseGasUnitsToBuy();
    }

    public void GasUnitMinusBtn() {
        GasPointsControl.DecreaseGasUnitsToBuy();
    }
}
