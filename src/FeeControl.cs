using UnityEngine;
using UnityEngine.UI;

public class FeeControl : MonoBehaviour
{
    static GameObject feeText; // Text in UI to display the value
    static double feePercentage; // Value of the fee in percentage

    // Set initial values
    void Start()
    {
        // Starts at zero, so ApplyFeePercentage returns the price unchanged until news type 7
        // fires.
        feePercentage = 0; // First fee 
        feeText = GetChildWithName(GetChildWithName(GameObject.Find("Canvas"), "FeeCamp"), "FeeText");

        feeText.GetComponent<Text>().text = feePercentage.ToString() + "%";
    }

    // Update the UI display value
    void Update()
    {
        // Rewritten every frame because the percentage can change from static calls at any time.
        feeText.GetComponent<Text>().text = feePercentage.ToString() + "%";
    }


    // New random fee percentage
    public static void RandomFeePercentage()
    {
        // Integer bounds with an exclusive top give a whole percent from -5 to 10.
        feePercentage = Random.Range(-5, 11);
    }

    // Applies the fee to the value presented
    public static double ApplyFeePercentage(double mortgagePrice)
    {
        // Price scaled by (100 + fee) / 100; with fee 10 and price 200 this gives (2000 + 20000) /
        // 100 = 220, and with fee -5 it gives 190.
        return (feePercentage * mortgagePrice + 100 * mortgagePrice) / 100;
    }

    // Finds sub-GameObjects using String 
    static GameObject GetChildWithName(GameObject obj, string name)
    {
        Transform trans = obj.transform.Find(name);
        if(trans != null)
        {
            return trans.gameObject;
        } else
        {
            return null;
        }
    }
}
