/*
 * Locates the tax alert under the canvas and rewrites its message every frame with a flat fee of
 * 200 plus 5 per fuel unit, both adjusted by the round tax. Static calls show or hide the alert,
 * pausing and resuming time.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaxPointControl : MonoBehaviour {
	private static GameObject taxAlert;
	private static GameObject taxAlertText;


	private void Start() {
		taxAlert = GetChildWithName(GameObject.Find("Canvas"), "TaxAlert");
		taxAlertText = GetChildWithName(taxAlert, "TaxAlertText");
		taxAlertText.GetComponent<Text>().text = "QUE PENA!\r\nPAGUE ¢" + RoundTaxControl.ApplyRoundTaxPercentage(200) + " MAIS ¢" + RoundTaxControl.ApplyRoundTaxPercentage(5) + " POR UNIDADE DE COMBUSTÍVEL!";
	}

	private void Update() {
		// With a 20 percent round tax the message reads 240 plus 6 per unit.
		taxAlertText.GetComponent<Text>().text = "QUE PENA!\r\nPAGUE ¢" + RoundTaxControl.ApplyRoundTaxPercentage(200) + " MAIS ¢" + RoundTaxControl.ApplyRoundTaxPercentage(5) + " POR UNIDADE DE COMBUSTÍVEL!";
	}

	public static void OpenTaxAlert() {
		taxAlert.SetActive(true);
		// Time stays paused until CloseTaxAlert runs.
		Time.timeScale = 0f;
	}

	public static void CloseTaxAlert() {
		taxAlert.SetActive(false);
		Time.timeScale = 1f;
	}

	private static GameObject GetChildWithName(GameObject obj, string name) {
		Transform trans = obj.transform.Find(name);
		if (trans != null) {
			return trans.gameObject;
		} else {
			return null;
		}
	}
}
