using UnityEngine;

/// <summary>
/// Handles the topping click. It only works after a tortilla has been taken; a click then passes
/// the flow on to the register and locks itself until it is enabled again.
/// </summary>
public class AddToppingToTaco : MonoBehaviour
{
    public GameObject[] toppings;
    public ServeCustomer cashRegister;
    public FoodSupplyStock stockController;
    public bool canIBeClicked = false;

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
            stockController.TakeToppings(); //decrement the supply stock

            foreach (GameObject topping in toppings) //for each topping in the array...
            {
                topping.SetActive(true); //make that topping appear on the tortilla
            }

            // Clearing both flags here stops the same taco being topped twice before it is served.
            canIBeClicked = false; //make it so it can't be clicked again immediately
            GetComponent<HoverBubble>().canHover = false; //make it so you can't hover over this object
            cashRegister.canIBeClicked = true; //allow the player to take the tacos to the register
            cashRegister.gameObject.GetComponent<HoverBubble>().canHover = true; //and hover over the register
        }
    }

}
