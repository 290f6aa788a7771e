using UnityEngine;
using System.IO;

/// <summary>
/// Holds tortilla and topping stock, mirrors it to indexes 2 and 3 of shop_stats.txt, and hides the
/// shelf visuals when a stock runs out.
/// </summary>
public class FoodSupplyStock : MonoBehaviour
{
    /// <summary>
    /// These defaults are overwritten from the save file in Start.
    /// </summary>
    public int tortillaStock = 6;
    public int toppingStock = 6;
    public GameObject[] toppings;
    public GameObject tortillaStack;

    // Start is called before the first frame update
    void Start()
    {
        string[] save_stats_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt"); //load the stock status for the ingredients here
        toppingStock = int.Parse(save_stats_data[3]);
        tortillaStock = int.Parse(save_stats_data[2]);
    }

    // Update is called once per frame
    void Update()
    {
        // The empty and non-empty checks never overlap, so each frame the visuals match the
        // current stock.
        if (toppingStock <= 0) //if there's no toppings left to use...
        {
            foreach (GameObject topping in toppings) //for each array topping...
            {
                topping.SetActive(false); //hide the decoration
            }
        }

        if (tortillaStock <= 0) //if there's no tortillas left to use...
        {
            tortillaStack.SetActive(false); //hide the stack of tortillas
        }

        if (toppingStock >= 1) //if there is at least one topping left to use...
        {
            foreach (GameObject topping in toppings) //for each array topping...
            {
                topping.SetActive(true); //make sure it appears on the shelf
            }
        }

        if (tortillaStock >= 1) //if there is at least one tortilla left to use...
        {
            tortillaStack.SetActive(true); //make sure the stack appears on hte tortilla dispenser
        }
    }

    /// <summary>
    /// Each change rereads the whole file and writes it back with only its own line replaced, so
    /// values saved on the other lines are kept.
    /// </summary>
    public void TakeToppings() //Decrement the number of toppings
    {
        toppingStock -= 1;
        string[] current_stat_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt");
        current_stat_data[3] = toppingStock.ToString();
        File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt", current_stat_data);
    }

    public void TakeTortilla() //Decrement the number of tortillas
    {
        tortillaStock -= 1;
        string[] current_stat_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt");
        current_stat_data[2] = tortillaStock.ToString();
        File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt", current_stat_data);
    }

    public void RestockToppings() //Buying more toppings
    {
        // A topping restock adds six, e.g. 2 left becomes 8.
        toppingStock += 6;
        string[] current_stat_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt");
        current_stat_data[3] = toppingStock.ToString();
        File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt", current_stat_data);
    }

    public void RestockTortillas() //Buying more tortillas
    {
        // A tortilla restock adds three, e.g. 1 left becomes 4.
        tortillaStock += 3;
        string[] current_stat_data = File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt");
        current_stat_data[2] = tortillaStock.ToString();
        File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt", current_stat_data);
    }
}
