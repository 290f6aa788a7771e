using UnityEngine;

/// <summary>
/// Tortilla dispenser. Each accepted click takes one tortilla from stock and shows the next of up
/// to three tortillas, counted in shopController.tortillasOut.
/// </summary>
public class BringOutTortillas : MonoBehaviour
{
    public GameObject firstTortilla;
    public GameObject secondTortilla;
    public GameObject thirdTortilla;
    public ShopScript shopController;
    public FoodSupplyStock stockController;
    public AddToppingToTaco toppingBin;
    public bool canIBeClicked = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown() //when the mouse is clicked on the object with this script...
    {
        if (canIBeClicked == true) //if the object can be clicked...
        {
            stockController.TakeTortilla(); //decrement the supply stock

            // Taking a tortilla is the step that unlocks the topping bin and its hover label.
            toppingBin.canIBeClicked = true; //allow the player to add toppings to the taco
            toppingBin.gameObject.GetComponent<HoverBubble>().canHover = true; //and hover over the taco supply

            // tortillasOut picks which tortilla appears next: 0 shows the first, 1 the second, 2
            // the third, and at 3 no further tortilla is shown.
            if (shopController.tortillasOut == 0) //if no tortillas have been dispensed...
            {
                firstTortilla.SetActive(true); //display the first tortilla
                shopController.tortillasOut = 1; //and make a note of it in the system
                shopController.UpdateTacosOut(); //and update accordingly
            }
            else if (shopController.tortillasOut == 1) //if one tortilla has been dispensed...
            {
                secondTortilla.SetActive(true); //display the second tortilla
                shopController.tortillasOut = 2; //and make a note of it in the system
                shopController.UpdateTacosOut(); //and update accordingly
            }
            else if (shopController.tortillasOut == 2) //if two tortillas have been dispensed...
            {
                thirdTortilla.SetActive(true); //display the third tortilla
                shopController.tortillasOut = 3; //and make a note of it in the system
                shopController.UpdateTacosOut(); //and update accordingly
            }
        }
    }
}
