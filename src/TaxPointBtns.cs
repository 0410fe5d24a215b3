/*
 * OK button for the tax alert: charges the player, then closes it.
 */
using UnityEngine;

public class TaxPointBtns : MonoBehaviour {
	public void TaxAlertOkBtn() {
		GameControl.TaxPlayer();
		TaxPointControl.CloseTaxAlert();
	}
}
