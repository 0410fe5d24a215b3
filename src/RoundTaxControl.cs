/*
 * Keeps one random percentage, shared through static members, that raises or lowers prices across
 * the scene, and shows it in a canvas label refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoundTaxControl : MonoBehaviour {
	private static GameObject roundTaxText;
	private static double roundTaxPercentage;


	private void Start() {
		// Starts each scene at zero tax, so prices stay at base until RandomRoundTaxPercentage
		// runs.
		roundTaxPercentage = 0;
		roundTaxText = GetChildWithName(
			GetChildWithName(GameObject.Find("Canvas"), "RoundTaxCamp"),
			"RoundTaxText"
		);
		roundTaxText.GetComponent<Text>().text = roundTaxPercentage.ToString() + "%";
	}

	private void Update() {
		roundTaxText.GetComponent<Text>().text = roundTaxPercentage.ToString() + "%";
	}

	public static void RandomRoundTaxPercentage() {
		// The integer overload excludes the maximum, so the tax runs from -50 to 100 inclusive.
		roundTaxPercentage = Random.Range(-50, 101);
	}

	public static double ApplyRoundTaxPercentage(double value) {
		// Scales value by (100 + tax) / 100; a tax of 20 on 50 gives (1000 + 5000) / 100 = 60.
		return (((roundTaxPercentage * value) + (100 * value)) / 100);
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
