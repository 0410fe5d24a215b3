/*
 * Button handlers for the upgrade menu; yes raises the ship level before closing, no only closes.
 */
using UnityEngine;

public class SpaceMechanicBtns : MonoBehaviour {
	public void SpaceMechanicYesBtn() {
		GameControl.EvolveShipLevel();
		SpaceMechanicControl.CloseSpaceMechanicMenu();
	}

	public void SpaceMechanicNoBtn() {
		SpaceMechanicControl.CloseSpaceMechanicMenu();
	}
}
