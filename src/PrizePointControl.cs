/*
 * Shows the prize alert and keeps its text current. The amount is 200 scaled by the round tax,
 * rebuilt in Start and again every frame so the label follows the current tax percentage. Opening
 * the alert pauses time and closing resumes it. The award itself is paid through GameControl by
 * the alert's button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrizePointControl : MonoBehaviour {
    private static GameObject prizeAlert;
    private static GameObject prizeAlertText;

    // Start is called before the first frame update
    void Start() {
        prizeAlert = GetChildWithName(GameObject.Find("Canvas"), "PrizeAlert");
        prizeAlertText = GetChildWithName(prizeAlert, "PrizeAlertText");
        prizeAlertText.GetComponent<Text>().text = "PARABÉNS!\r\nACABA DE RECEBER ¢" + RoundTaxControl.ApplyRoundTaxPercentage(200).ToString() + " E UM TANQUE CHEIO!";
    }
    void Update() {
        prizeAlertText.GetComponent<Text>().text = "PARABÉNS!\r\nACABA DE RECEBER ¢" + RoundTaxControl.ApplyRoundTaxPercentage(200).ToString() + " E UM TANQUE CHEIO!";
    }

    public static void OpenPrizeAlert() {
        prizeAlert.SetActive(true);
        Time.timeScale = 0;
    }

    public static void ClosePrizeAlert() {
        prizeAlert.SetActive(false);
        Time.timeScale = 1;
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
