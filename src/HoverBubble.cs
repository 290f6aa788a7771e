using UnityEngine;

/// <summary>
/// Shows a label bubble while the mouse is over this object's collider, as long as canHover allows
/// it.
/// </summary>
public class HoverBubble : MonoBehaviour
{
    public GameObject bubble;
    public bool canHover = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseEnter() //when the mouse is found on hover (or enter) on the object with this script...
    {
        if (canHover == true) //if it can be hovered over...
        {
            bubble.SetActive(true); //activate the bubble showing its name or describing its action
        }
    }

    void OnMouseExit() //when the mouse exits from the object...
    {
        // Hides the bubble without checking canHover, so a bubble already showing still clears on
        // exit after hovering is turned off.
        bubble.SetActive(false); //disable the bubble effect
    }
}
