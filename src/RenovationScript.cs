using UnityEngine;

public class RenovationScript : MonoBehaviour
{
    //Wallpaper
    public GameObject firstCeiling;
    public GameObject secondCeiling;
    public GameObject additionalWall;

    public GameObject[] walls;

    //Ceiling
    public GameObject metalCeiling; //Pivot
    public GameObject[] metalCeilingParts;

    //Tables
    public GameObject oldTables;
    public GameObject darkWoodTables;
    public GameObject lightWoodTables;
    public GameObject grayWoodTables;
    public GameObject cuteTables;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeOutCeiling(Material ceilingMat)
    {
        firstCeiling.GetComponent<Renderer>().material = ceilingMat;
        secondCeiling.GetComponent<Renderer>().material = ceilingMat;
    }

    public void ChangeCeilingMatIndex(string index)
    {
        string[] lines = System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt");
        lines[3] = index;
        System.IO.File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt", lines);
    }

    public void RemoveDiningCeiling()
    {
        firstCeiling.SetActive(false);
        additionalWall.SetActive(true);

        string[] lines = System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt");
        lines[2] = "0";
        System.IO.File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt", lines);
    }

    public void AddDiningCeiling()
    {
        firstCeiling.SetActive(true);
        additionalWall.SetActive(false);

        string[] lines = System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt");
        lines[2] = "1";
        System.IO.File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt", lines);
    }

    /// <summary>
    /// Recolours the pivot and every direct child of each part. Iterating a Transform yields only
    /// its immediate children, so deeper objects keep their material, and every child needs a
    /// Renderer.
    /// </summary>
    public void ChangeMetalCeiling(Material metalMat)
    {
        metalCeiling.GetComponent<Renderer>().material = metalMat;
        foreach (GameObject ceilingPart in metalCeilingParts)
        {
            foreach (Transform ceilingCubes in ceilingPart.transform)
            {
                ceilingCubes.GetComponent<Renderer>().material = metalMat;
            }
        }
    }

    public void ChangeMetalCeilingIndex(string index)
    {
        string[] lines = System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt");
        lines[4] = index;
        System.IO.File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt", lines);
    }

    public void ChangeWallpaper(Material wallpaperMat)
    {
        foreach (GameObject wall in walls)
        {
            wall.GetComponent<Renderer>().material = wallpaperMat;
        }
    }

    public void ChangeWallpaperIndex(string index)
    {
        string[] lines = System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt");
        lines[0] = index;
        System.IO.File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt", lines);
    }

    public void ChangeTables(string newTables)
    {
        oldTables.SetActive(false);
        darkWoodTables.SetActive(false);
        lightWoodTables.SetActive(false);
        grayWoodTables.SetActive(false);
        cuteTables.SetActive(false);

        if (newTables == "dark")
        {
            darkWoodTables.SetActive(true);
        }
        else if (newTables == "light")
        {
            lightWoodTables.SetActive(true);
        }
        else if (newTables == "gray")
        {
            grayWoodTables.SetActive(true);
        }
        else if (newTables == "cute")
        {
            cuteTables.SetActive(true);
        }
        else
        {
            Debug.Log("The new tables string is empty!");
        }
    }

    public void ChangeTablesIndex(string index)
    {
        string[] lines = System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt");
        lines[1] = index;
        System.IO.File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_design.txt", lines);
    }
}
