using UnityEngine;

/// <summary>
/// Cash register: clicking it serves the current order once, then stays disabled until re-armed.
/// </summary>
public class ServeCustomer : MonoBehaviour
{
    public ShopScript shopController;
    public bool canIBeClicked;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseDown()
    {
        // The flag is cleared after serving so repeated clicks cannot complete the same order
        // twice.
        if (canIBeClicked)
        {
            GetComponent<AudioSource>().Play();
            shopController.CompleteOrder();
            GetComponent<HoverBubble>().canHover = false;
            canIBeClicked = false;
        }
    }
}
