using UnityEngine;
using System.IO;

/// <summary>
/// Creates the three save files with default values on first run. Files that already exist are left
/// untouched, so saved progress survives a restart.
/// </summary>
public class CreateSaveDataFiles : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Every script builds these paths from the same backslash strings, so a change to a file
        // or folder name must be made in all of them.
        if (!File.Exists(Application.persistentDataPath + "\\SaveData\\shop_stats.txt")) //if the shop_stats for the restaurant can't be found in the application's storage path...
        {
            Debug.Log("No shop_stats.txt found anywhere in the system. Creating it now.");
            // CreateDirectory does nothing when the folder already exists, so calling it before
            // each file is harmless.
            Directory.CreateDirectory(Application.persistentDataPath + "\\SaveData"); //create the folder
            using (StreamWriter new_shop_stats = File.CreateText(Application.persistentDataPath + "\\SaveData\\shop_stats.txt")) //and generate the shop_stats data
            {
                // The line order is the file format. Other scripts read shop_stats by index (0
                // rating, 1 money, 2 tortillas, 3 toppings), so new entries must go at the end.
                new_shop_stats.WriteLine("1"); //star rating (1)
                new_shop_stats.WriteLine("0"); //money earned/held (0)
                new_shop_stats.WriteLine("6"); //tortilla stock (pre-restock) (6)
                new_shop_stats.WriteLine("6"); //topping stock (pre-restock) (6)
            }
            Debug.Log("Created " + Application.persistentDataPath + "\\SaveData\\shop_stats.txt.");
        }
        else
        {
            Debug.Log("The shop stats save file is there.");
        }

        if (!File.Exists(Application.persistentDataPath + "\\SaveData\\shop_design.txt")) //if the shop_design for the restaurant can't be found in the application's storage path...
        {
            Debug.Log("No shop_design.txt found anywhere in the system. Creating it now.");
            Directory.CreateDirectory(Application.persistentDataPath + "\\SaveData"); //create the folder
            using (StreamWriter new_shop_design = File.CreateText(Application.persistentDataPath + "\\SaveData\\shop_design.txt")) //and generate the shop_design data
            {
                // DesignScript reads each of these lines as an index into one of its arrays, so 0
                // must be a valid entry in each of them.
                new_shop_design.WriteLine("0"); //wallpaper colour (0)
                new_shop_design.WriteLine("0"); //dining table type (0)
                new_shop_design.WriteLine("1"); //should the additional wall and default ceiling be present? (1=true, 0=false) (true)
                new_shop_design.WriteLine("0"); //ceiling colour (0)
                new_shop_design.WriteLine("0"); //metal wall colour (0)
            }
            Debug.Log("Created " + Application.persistentDataPath + "\\SaveData\\shop_design.txt.");
        }
        else
        {
            Debug.Log("The shop design save file is there.");
        }

        if (!File.Exists(Application.persistentDataPath + "\\SaveData\\tutorials_to_show.txt")) //if the list of tutorials to show can't be found in the application's storage path...
        {
            Debug.Log("No tutorials_to_show.txt found anywhere in the system. Creating it now.");
            Directory.CreateDirectory(Application.persistentDataPath + "\\SaveData"); //create the folder
            using (StreamWriter new_tutorial_list = File.CreateText(Application.persistentDataPath + "\\SaveData\\tutorials_to_show.txt")) //and generate the tutorial list
            {
                // ResetData rewrites these same eleven lines by index, so the count and order here
                // must match it.
                new_tutorial_list.WriteLine("1"); //whether the player opened the Wallpaper menu (1)
                new_tutorial_list.WriteLine("1"); //whether the player opened the Dining Area menu (1)
                new_tutorial_list.WriteLine("1"); //whether the player opened the Ceiling Type menu (1)
                new_tutorial_list.WriteLine("1"); //whether the player opened the Ceiling Cladding menu (1)
                new_tutorial_list.WriteLine("1"); //whether the player opened the Ingredients menu (1)
                new_tutorial_list.WriteLine("1"); //whether the player starts a shift (1)
                new_tutorial_list.WriteLine("1"); //whether the player serves the customer (1)
                new_tutorial_list.WriteLine("1"); //whether the player ends the shift (1)
                new_tutorial_list.WriteLine("1"); //whether the player buys resupplies (1)
                new_tutorial_list.WriteLine("1"); //whether the player rotates the map (1)
                new_tutorial_list.WriteLine("1"); //whether the player changes the tablet sky (1)
            }
            Debug.Log("Created " + Application.persistentDataPath + "\\SaveData\\tutorials_to_show.txt.");
        }
        else
        {
            Debug.Log("The tutorials to show save file is there.");
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
