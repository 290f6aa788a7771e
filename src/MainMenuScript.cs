using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;

/// <summary>
/// Main menu: settings tabs, display and quality options, quitting, and resetting all save data.
/// </summary>
public class MainMenuScript : MonoBehaviour
{
    public GameObject settingsMenu;
    public GameObject[] settingsTabs;
    public GameObject resetText;
    // Start is called before the first frame update
    void Start()
    {
          
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowSettings()
    {
        settingsMenu.SetActive(true); //open up the settings menu in the main menu
    }

    public void HideSettings()
    {
        settingsMenu.SetActive(false); //hide the settings menu in the main menu
    }

    /// <summary>
    /// tabIndex must fall within settingsTabs. All tabs are hidden first so that exactly one stays
    /// visible.
    /// </summary>
    public void OpenTab(int tabIndex)
    {
        foreach(GameObject otherTab in settingsTabs) //for each tab child in the array...
        {
            otherTab.SetActive(false); //disable the tab from view
        }
        settingsTabs[tabIndex].SetActive(true); //then show the activated tab to the player
    }

    //below are the list of functions that adjust the game's display settings

    public void Fullscreen768()
    {
        // Each preset passes width, height and fullscreen true; Windowed is the only one that
        // leaves fullscreen.
        Screen.SetResolution(1360, 768, true); 
    }

    public void Fullscreen900()
    {
        Screen.SetResolution(1600, 900, true);
    }

    public void Fullscreen1080()
    {
        Screen.SetResolution(1920, 1080, true);
    }

    public void Fullscreen1440()
    {
        Screen.SetResolution(2560, 1440, true);
    }

    public void FullscreenUltrawide()
    {
        Screen.SetResolution(2560, 1080, true);
    }

    public void Windowed()
    {
        Screen.SetResolution(1080, 500, false);
    }

    //next set of functions adjust other game settings

    public void QuitTheGame() //Quits the game now
    {
        // Application.Quit has no effect while running in the editor.
        Application.Quit();
    }

    public void ChangeQuality(int levelIndex) //Changes the quality of the game graphics based on an input
    {
        // levelIndex follows the order of quality levels in the project's Quality settings.
        QualitySettings.SetQualityLevel(levelIndex);
    }

    /// <summary>
    /// Only entries that already exist are replaced, so the files must exist with at least 4, 5 and
    /// 11 lines. Any extra lines are kept as they were.
    /// </summary>
    public void ResetData() //Resets all of the data back to default values
    {
        string[] current_stat_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt");
        // These values and their order match what CreateSaveDataFiles writes for a new file, so a
        // reset gives the same state as a fresh start.
        current_stat_data[0] = "1"; //star rating (1)
        current_stat_data[1] = "0"; //money earned/held (0)
        current_stat_data[2] = "6"; //tortilla stock (pre-restock) (6)
        current_stat_data[3] = "6"; //topping stock (pre-restock) (6)
        File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt", current_stat_data);

        string[] current_design_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt");
        current_design_data[0] = "0"; //wallpaper colour (0)
        current_design_data[1] = "0"; //dining table type (0)
        current_design_data[2] = "1"; //should the additional wall and default ceiling be present? (1=true, 0=false) (true)
        current_design_data[3] = "0"; //ceiling colour (0)
        current_design_data[4] = "0"; //metal wall colour (0)
        File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt", current_design_data);

        string[] current_tutorial_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\tutorials_to_show.txt"); //this refreshes all the tutorials to play
        current_tutorial_data[0] = "1"; //whether the player opened the Wallpaper menu (1)
        current_tutorial_data[1] = "1"; //whether the player opened the Dining Area menu (1)
        current_tutorial_data[2] = "1"; //whether the player opened the Ceiling Type menu (1)
        current_tutorial_data[3] = "1"; //whether the player opened the Ceiling Cladding menu (1)
        current_tutorial_data[4] = "1"; //whether the player opened the Ingredients menu (1)
        current_tutorial_data[5] = "1"; //whether the player starts a shift (1)
        current_tutorial_data[6] = "1"; //whether the player serves the customer (1)
        current_tutorial_data[7] = "1"; //whether the player ends the shift (1)
        current_tutorial_data[8] = "1"; //whether the player buys resupplies (1)
        current_tutorial_data[9] = "1"; //whether the player rotates the map (1)
        current_tutorial_data[10] = "1"; //whether the player changes the tablet sky (1)
        File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\tutorials_to_show.txt", current_tutorial_data);

        resetText.SetActive(true); //to confirm that the data has been reset...
        StartCoroutine(ResetTextDisappear()); //the text has an expiry date
        Debug.Log("All data has been reset.");
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the text only hides while Time.timeScale is above zero.
    /// </summary>
    private IEnumerator ResetTextDisappear()
    {
        yield return new WaitForSeconds(1f);
        resetText.SetActive(false); //Hides the text away again after 1 second of being displayed
    }
}
