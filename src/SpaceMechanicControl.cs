/*
 * Finds the ship upgrade menu under the canvas at start and rewrites its price prompt every frame
 * from a base of 50 adjusted by the round tax. Static open and close calls show or hide the menu
 * while pausing and resuming time.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpaceMechanicControl : MonoBehaviour {
	private static GameObject spaceMechanicMenu;
	private static GameObject spaceMechanicLevelText;
	private static GameObject spaceMechanicText;


	private void Start() {
		spaceMechanicMenu = GetChildWithName(GameObject.Find("Canvas"), "SpaceMechanicMenu");
		spaceMechanicText = GetChildWithName(spaceMechanicMenu, "SpaceMechanicText");
		spaceMechanicLevelText = GetChildWithName(spaceMechanicMenu, "SpaceMechanicLevelText");
		spaceMechanicText.GetComponent<Text>().text = "DESEJA EVOLUIR A SUA NAVE POR ¢" + RoundTaxControl.ApplyRoundTaxPercentage(50) + "?";
	}

	private void Update() {
		spaceMechanicText.GetComponent<Text>().text = "DESEJA EVOLUIR A SUA NAVE POR ¢" + RoundTaxControl.ApplyRoundTaxPercentage(50) + "?";
	}

	public static void OpenSpaceMechanicMenu() {
		// The level label is set only when the menu opens, while the price is refreshed every
		// frame.
		spaceMechanicLevelText.GetComponent<Text>().text = "Nível atual da nave: " + GameControl.PlayerPlaying().GetComponent<Player>().getShipLevel();
		spaceMechanicMenu.SetActive(true);
		// Zero time scale pauses the game while the menu is shown; CloseSpaceMechanicMenu restores
		// it to one.
		Time.timeScale = 0f;
	}

	public static void CloseSpaceMechanicMenu() {
		spaceMechanicMenu.SetActive(false);
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Searches the object's children through Transform.Find and returns null when no match exists.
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
