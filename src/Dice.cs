using UnityEngine;

public class Dice : MonoBehaviour
{
    Sprite[] diceSides; // Array to store the dice sides
    SpriteRenderer rend; // Renders the dice sides

    int randomDiceSideArray; // Dice side 
    int randomDiceSideThrown; // Dice side converted

    void Start()
    {
        rend = GetComponent<SpriteRenderer>();

        // Store all the dice sides 
        diceSides = Resources.LoadAll<Sprite>("DicesSides");
        
        // Random.Range with int bounds excludes the upper bound, so 0..5 picks one of the six
        // loaded sprites; this assumes the DicesSides folder holds at least six sprites.
        rend.sprite = diceSides[Random.Range(0, 6)];
    }
    
    // Return the dice side to the controller
    public int getDiceSide(){
        RollTheDice();
        return randomDiceSideThrown;
    }

    // Generate the dice sides 
    // It cycles through the sides to make it look like a roll and converts 
    // the array value to the actual value thrown ("array 0-5" to "thrown 1-6")
    void RollTheDice()
    {
        // All 21 sprite changes happen in one frame, so only the last one is ever drawn; that last
        // index is the value returned.
        for (int i = 0; i <= 20; i++)
        {
            randomDiceSideArray = Random.Range(0, 6);
            rend.sprite = diceSides[randomDiceSideArray];
        }

        // Shifts the array index 0-5 to a face value 1-6, e.g. index 3 becomes a thrown 4.
        randomDiceSideThrown = randomDiceSideArray + 1;
    }
}
