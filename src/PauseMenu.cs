using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Escape toggles pause. Pausing frees the cursor and stops player movement, the tablet, shop time
/// and, if a customer is present, the customer timer. Unpause reverses each of these.
/// </summary>
public class PauseMenu : MonoBehaviour
{
    public GameObject pauseMenu;
    public FirstPersonController personController;
    public GameObject crosshair;
    public bool isPaused;
    public bool canPause = true;
    public TabletFunctions tablet;
    public ShopScript shopController;
    public CustomerTimer customer;
    public bool isThereACustomer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) //when the player presses the escape key...
        {
            // canPause lets other scripts block pausing; unpausing with Escape does not check it.
            if (isPaused == false && canPause == true) //while the pause menu isn't up...
            {
                pauseMenu.SetActive(true); //bring up the pause menu
                personController.enabled = false; //stop the player from moving
                crosshair.SetActive(false); //disable the crosshair
                Cursor.visible = true; //allow a cursor to appear
                Cursor.lockState = CursorLockMode.None; //unlock the cursor
                isPaused = true; //flag that the pause menu is up until unpaused
                tablet.canTabletBeUsed = false; //don't allow the player to use the tablet
                shopController.willTimeGo = false; //don't increment time in the shop controller
                // isThereACustomer is cleared when a customer leaves, so an absent customer's
                // timer is not disabled; one disabled here is re-enabled on unpause.
                if (isThereACustomer == true) //if there's a customer that has not been served yet, and not more than 5 seconds have passed...
                {
                    // Disabling the component stops its Update, so the wait time freezes instead
                    // of resetting.
                    customer.enabled = false; //don't activate the customer timer
                }

                
            }
            else if (isPaused == true) //otherwise, if the pause menu is up...
            {
                Unpause(); //undo all of the above in the paragraph above
            }
        }
    }

    /// <summary>
    /// Shared by the Escape toggle; it restores every change made when pausing.
    /// </summary>
    public void Unpause() //Trigger for unpausing the game
    {
        pauseMenu.SetActive(false); //hide the pause menu
        personController.enabled = true; //allow the player to move
        crosshair.SetActive(true); //show the crosshair
        Cursor.visible = false; //remove the visibility of the cursor spawned from the pause menu
        // Locking the cursor again hands mouse movement back to the camera.
        Cursor.lockState = CursorLockMode.Locked; //and lock the cursor again to allow the player's cursor movements to move the camera
        isPaused = false; //now flag that the pause menu is no longer up
        tablet.canTabletBeUsed = true; //allow the player to open the tablet
        shopController.willTimeGo = !isThereACustomer; //allow the time to continue in the shop controller, unless a customer is still here
        if (customer.enabled == false) //if the customer timer was stopped by the pause, even if that customer has left since...
        {
            customer.enabled = true; //allow the customer timer to continue
        }
    }
}
