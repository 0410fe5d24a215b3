/*
 * Runs the gas purchase menu through static state shared with its buttons. Each frame, Update
 * stores the player whose turn it is, recomputes the price as 5 per unit scaled by the round tax,
 * and refreshes both labels. OpenGasMenu needs at least one Update to have run, because it reads
 * playerPlaying to cap the purchase. It selects that cap in advance and pauses time; CloseGasMenu
 * resumes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GasPointsControl : MonoBehaviour {
    private static GameObject gasMenu;
    private static GameObject gasUnitText;
    private static GameObject gasPriceText;
    private static GameObject playerPlaying;
    
    private static int maxGasUnits;
    public static int gasUnitsToBuy;
    public static double gasPrice;

    // Start is called before the first frame update
    void Start() {
        gasMenu = GetChildWithName(GameObject.Find("Canvas"), "GasMenu");
        gasUnitText = GetChildWithName(gasMenu, "GasUnitText");
        gasPriceText = GetChildWithName(gasMenu, "GasPriceText");
    }

    // Update is called once per frame
    void Update() {
        playerPlaying = GameControl.PlayerPlaying();
        gasPrice = RoundTaxControl.ApplyRoundTaxPercentage(5 * gasUnitsToBuy);
        gasUnitText.GetComponent<Text>().text = gasUnitsToBuy.ToString();
        gasPriceText.GetComponent<Text>().text = "¢" + gasPrice.ToString();
    }

    public static void IncreaseGasUnitsToBuy() {
        gasUnitsToBuy += 1;
        if(gasUnitsToBuy > maxGasUnits) {
            gasUnitsToBuy = maxGasUnits;
        }   
    }

    public static void DecreaseGasUnitsToBuy() {
        gasUnitsToBuy -= 1;
        if(gasUnitsToBuy < 0) {
            gasUnitsToBuy = 0;
        }
    }

    public static void BuyGas() {
        GameControl.BuyGas(gasUnitsToBuy, gasPrice);
    }

    public static void OpenGasMenu() {
        // The cap is what the tank lacks below 10. A player holding 7 units gets a cap of 3, which
        // starts selected, and the plus button stops at 3. A full tank gives a cap of 0.
        maxGasUnits = 10 - playerPlaying.GetComponent<Player>().getGasUnits();
        gasUnitsToBuy = maxGasUnits;
        gasMenu.SetActive(true);
        Time.timeScale = 0;
    }

    public static void CloseGasMenu() {
        gasMenu.SetActive(false);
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
