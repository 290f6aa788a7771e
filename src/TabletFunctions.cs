using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class TabletFunctions : MonoBehaviour
{
    public Camera cam;
    public bool isTabletOpen;
    public Canvas tabletInterface;
    public FirstPersonController firstPersonController;
    public GameObject crosshair;
    public PauseMenu pauseController;
    public GameObject furnitureStore;
    public GameObject foodSupply;
    public ShopScript shopController;
    public TMP_Text infoText;
    public string furnitureStoreReq;
    public bool canTabletBeUsed = true;

    // Start is called before the first frame update
    void Start()
    {
        if (System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt")[1] == "0")
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Escape closes the tablet. Pausing is blocked while it is open and allowed again from the
        // next frame, so Escape does not also open the pause menu.
        if (Input.GetKeyDown(KeyCode.Escape) && isTabletOpen)
        {
            tabletInterface.worldCamera = null;
            GetComponent<Animator>().SetTrigger("OnTabletClose");
            firstPersonController.enabled = true;
            crosshair.SetActive(true);
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
            isTabletOpen = false;
        }
        else if (!isTabletOpen)
        {
            pauseController.canPause = true;
        }

        if (Input.GetKeyDown(KeyCode.Tab))
        {
            // Opening needs canTabletBeUsed, but closing with Tab does not, so an open tablet can
            // always be shut. Locking the cursor on close returns mouse look to the
            // FirstPersonController.
            if (!isTabletOpen && canTabletBeUsed == true)
            {
                tabletInterface.worldCamera = cam;
                GetComponent<Animator>().SetTrigger("OnTabletOpen");
                firstPersonController.enabled = false;
                crosshair.SetActive(false);
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
                isTabletOpen = true;
                // canPause stays false while the tablet is open, so the pause menu cannot open
                // over it.
                pauseController.canPause = false;
            } else if (isTabletOpen)
            {
                tabletInterface.worldCamera = null;
                GetComponent<Animator>().SetTrigger("OnTabletClose");
                firstPersonController.enabled = true;
                crosshair.SetActive(true);
                Cursor.visible = false;
                Cursor.lockState = CursorLockMode.Locked;
                isTabletOpen = false;
                pauseController.canPause = true;
            }
        }
    }

    public void OpenFurnitureStore()
    {
        // Below 4 stars, the furnitureStoreReq text shows for three seconds through InfoDisappear.
        // Each click starts its own timer, so with overlapping clicks the text hides three seconds
        // after the earliest.
        if (shopController.starRating < 4)
        {
            infoText.gameObject.SetActive(true);
            infoText.text = furnitureStoreReq;

            StartCoroutine(InfoDisappear());
        } else
        {
            furnitureStore.SetActive(true);
        }
    }

    public void OpenFoodSupply()
    {
        foodSupply.SetActive(true);
    }

    public void ClosePanel(GameObject panelToClose)
    {
        panelToClose.SetActive(false);
    }

    IEnumerator InfoDisappear()
    {
        yield return new WaitForSeconds(3);
        infoText.gameObject.SetActive(false);
    }
}
