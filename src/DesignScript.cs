using UnityEngine;
using System.IO;

/// <summary>
/// Applies the saved shop design at start. Each line of shop_design.txt is an index into one of the
/// arrays below, so a value past an array's end or a non-numeric line throws on load.
/// </summary>
public class DesignScript : MonoBehaviour
{
    //form list of game objects associated with wall changes
    public Renderer[] walls;
    public Material[] availableWallpapers;

    //form list of game objects associated with table changes
    public GameObject[] availableTables;

    //form an additional wall object that is tied to the metal wall ceiling
    public GameObject additionalWall;
    public GameObject diningCeiling;

    //form list of game objects associated with ceiling changes
    public Renderer[] ceilings;
    public Material[] availableCeilings;

    //define the ceiling space in the metal wall when it is replaced
    public Renderer bareCeiling;
    public GameObject[] bareCeilingParts;
    public Material[] availableMetalCeilingColors;

    // Start is called before the first frame update
    void Start()
    {
        // The file must already exist with at least five lines, in the layout CreateSaveDataFiles
        // writes.
        string[] save_design_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt"); //load the data of the shop design

        //change wallpaper
        int wallpaper_variable = int.Parse(save_design_data[0]); //determine which wallpaper should be used
        foreach (Renderer wall in walls) //get the renderer of each wall
        {
            wall.material = availableWallpapers[wallpaper_variable]; //and apply the wallpaper
        }

        //change the table dining type
        int available_table_variable = int.Parse(save_design_data[1]); //determine which dining table should be used
        // Only the chosen table is switched on. The others keep their scene state, so they must
        // start inactive.
        availableTables[available_table_variable].SetActive(true); //and apply it

        //display the extra bare wall and ceiling if need be
        if (save_design_data[2] == "0") //if the player opens this menu while the metal wall ceiling is active...
        {
            additionalWall.SetActive(true); //show the additional wall that the player walks up to
            diningCeiling.SetActive(false); //and hide the default dining ceiling
        }

        //change the ceiling type
        int ceiling_variable = int.Parse(save_design_data[3]); //determine which ceiling should be used
        foreach (Renderer ceiling in ceilings) //get the renderer of each ceiling
        {
            ceiling.material = availableCeilings[ceiling_variable]; //and apply the ceiling material
        }

        //change the material of the bare ceiling
        int bare_ceiling_colour_variable = int.Parse(save_design_data[4]); //affirm which wall colour should be used for the metal ceiling
        bareCeiling.material = availableMetalCeilingColors[bare_ceiling_colour_variable]; //and apply the metal wall colour to the bare ceiling behind the counter
        foreach (GameObject bareCeilingPart in bareCeilingParts) //and for each bare ceiling part, which is different from the available tables and available ceilings ...
        {
            foreach (Transform child in bareCeilingPart.transform) //for each child this ceiling has...
            {
                // Each direct child must have a Renderer. Only direct children are recoloured, not
                // deeper descendants.
                child.GetComponent<Renderer>().material = availableMetalCeilingColors[bare_ceiling_colour_variable]; //change the child material colour to fit the rest of the ceiling
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
