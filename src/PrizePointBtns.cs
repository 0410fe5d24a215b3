/*
 * OK button: award the current player, then close the prize alert.
 */
using UnityEngine;

public class PrizePointBtns : MonoBehaviour {
    public void PrizeAlertOkBtn() {
        GameControl.AwardPlayer();
        PrizePointControl.ClosePrizeAlert();
    }
}
