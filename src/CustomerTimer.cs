using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Counts how long the current customer has waited. At five seconds the customer leaves and one
/// star is lost. PauseMenu disables this component while paused, which stops the count.
/// </summary>
public class CustomerTimer : MonoBehaviour
{
    public bool willTimeUpdate = true;
    public float customerTime;
    public ShopScript shopController;
    public PauseMenu pauseController;
    public ServeCustomer cashRegister;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // willTimeUpdate is cleared once the limit is hit, so the count stops and only one
        // walk-out starts.
        if (willTimeUpdate == true) //if the timer can count up (i.e. don't count up when the pause menu is being used, and don't let the timer count up more than once)...
        {
            customerTime = customerTime + Time.deltaTime; //count up
        }

        // This check runs even when counting is off; resetting customerTime to 0 below keeps it
        // from firing again on every frame.
        if (customerTime >= 5f) //if the timer reaches or exceeds five seconds...
        {
            //ensure that the timer doesn't activate another instance of this coroutine
            willTimeUpdate = false;
            customerTime = 0;

            //reset the thought bubbles to make the child decrement the star rating once
            shopController.thoughtBubble1.SetActive(false);
            // Swapping bubbles 1 and 4 shows the leaving state during the one-second wait.
            shopController.thoughtBubble4.SetActive(true);

            StartCoroutine(CustomerWalkOut()); //start the customer-leaving coroutine
        }
    }

    /// <summary>
    /// Runs one second after the timeout, then clears all order state so the next customer starts
    /// with nothing out.
    /// </summary>
    private IEnumerator CustomerWalkOut() //Begins the customer-leaving ritual
    {
        yield return new WaitForSeconds(1f); //after one second...

        //reset the sprites to what they initially were for the next customer
        shopController.thoughtBubble1.SetActive(true);
        shopController.thoughtBubble4.SetActive(false);

        shopController.RemoveFromStarRating(); //removes one star

        shopController.willTimeGo = !pauseController.isPaused; //once the timer has become deactivated, ensure that the time can continue to go in the shop controller script on its own, unless the game is paused
        gameObject.SetActive(false); //despawn this customer
        pauseController.isThereACustomer = false; //no customer is here
        shopController.gotTortillas = false; //reset the player's ability to get more tortillas

        //make sure the visual confirmation tortillas are hidden away
        foreach (GameObject tortillaObject in shopController.tortillaObjsOut) //for each tortilla object in the list...
        {
            tortillaObject.SetActive(false); //hide the tortilla object away
        }

        //also stop the interaction with the express lane aspect of the fourth customer
        shopController.tortillaStack.canIBeClicked = false; //prevent the player from making the taco
        // Both counts go back to 0 so the dispenser shows the first tortilla again for the next
        // order.
        shopController.tortillas = 0; //and reset the taco supply
        shopController.tortillasOut = 0; //and reset the internal variables linking the taco supply to the visuals
        shopController.tortillaStack.gameObject.GetComponent<HoverBubble>().enabled = false; //and prevent the player from making more tacos than necessary
        foreach (GameObject toppingObject in shopController.tortillaToppings) //and for each taco topping object...
        {
            toppingObject.SetActive(false); //hide all toppings from the tacos
        }
        cashRegister.canIBeClicked = false; //and prevent the player from clicking on the register
    }
}
