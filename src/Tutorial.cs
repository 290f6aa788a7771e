using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public GameObject alert;
    public FirstPersonController firstPersonController;
    public ShopScript shopController;
    public PauseMenu pauseMenuController;
    public GameObject firstPage;
    // Start is called before the first frame update
    void Start()
    {
        if (System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\tutorials_to_show.txt")[0] == "1")
        {
            alert.SetActive(true);
            firstPersonController.enabled = false;
            shopController.enabled = false;
            pauseMenuController.enabled = false;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            firstPage.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpenAlert(GameObject pageToOpen)
    {
        alert.SetActive(true);
        firstPersonController.enabled = false;
        // Disabling ShopScript stops its Update, so the star display and the customer spawn timer
        // freeze. Coroutines it has already started, such as CustomerLeave, keep running.
        shopController.enabled = false;
        pauseMenuController.enabled = false;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        pageToOpen.SetActive(true);
    }

    public void ClosePage(GameObject thisPage)
    {
        thisPage.SetActive(false);
    }

    public void OpenPage(GameObject pageToOpen)
    {
        pageToOpen.SetActive(true);
    }

    public void CloseAlert(GameObject thisPage)
    {
        alert.SetActive(false);
        firstPersonController.enabled = true;
        shopController.enabled = true;
        pauseMenuController.enabled = true;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        thisPage.SetActive(false);
    }

    /// <summary>
    /// Writing "0" turns off the flag at lineIndex so its page is not offered again; every other
    /// line is written back as read.
    /// </summary>
    public void ModifyThisLine(int lineIndex)
    {
        string[] lines = System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\tutorials_to_show.txt");
        lines[lineIndex] = "0";
        System.IO.File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\tutorials_to_show.txt", lines);
    }
}
