using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class ShopScript : MonoBehaviour
{
    public bool isOpen = true;

    public GameObject customer;
    public PauseMenu pauseController;
    public TMP_Text customerThoughtBubbleText;
    public GameObject thoughtBubble1;
    public GameObject thoughtBubble2;
    public GameObject thoughtBubble3;
    public GameObject thoughtBubble4;
    public int[] howManyTacosDoesCustWant;
    public float customerDelay;
    public float delayLimit1Star;
    public float delayLimit2Star;
    public float delayLimit3Star;
    public float delayLimit4Star;
    public float delayLimit5Star;
    public bool willTimeGo = true;

    public TMP_Text starRatingText;
    public float starRating = 1f;

    public int tortillas;
    public int tortillasOut;
    public bool gotTortillas;
    public BringOutTortillas tortillaStack;
    public GameObject[] tortillaObjsOut;
    public GameObject[] tortillaToppings;

    public ServeCustomer cashRegister;
    public AddToppingToTaco toppingBin;

    public GameObject tutorialPage5;
    public GameObject tutorialPage6;
    public GameObject tutorialPage7;
    public GameObject tutorialPage8;
    public GameObject tutorialPage9;
    public GameObject tutorialPage10;
    public GameObject tutorialPage11;
    public Tutorial tutorialController;

    public GameObject tablet;

    // Start is called before the first frame update
    void Start()
    {
        starRating = float.Parse(System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt")[0]);
    }

    // Update is called once per frame
    void Update()
    {
        //Updates star display
        if (starRating == 1f)
        {
            starRatingText.text = starRating.ToString() + " <sprite=0><sprite=2><sprite=2><sprite=2><sprite=2>";
        }
        // The checks run in rising order and each one overwrites the text, so the last threshold
        // passed wins. For example, at 3.4 both the 3.0 and 3.1 checks pass and the 3.1 string
        // stands. A rating below 1 sets nothing and leaves the old text.
        if (starRating >= 1.1f)
        {
            starRatingText.text = starRating.ToString() + " <sprite=0><sprite=1><sprite=2><sprite=2><sprite=2>";
        }
        if (starRating >= 2.0f)
        {
            starRatingText.text = starRating.ToString() + " <sprite=0><sprite=0><sprite=2><sprite=2><sprite=2>";
        }
        if (starRating >= 2.1f)
        {
            starRatingText.text = starRating.ToString() + " <sprite=0><sprite=0><sprite=1><sprite=2><sprite=2>";
        }
        if (starRating >= 3.0f)
        {
            starRatingText.text = starRating.ToString() + " <sprite=0><sprite=0><sprite=0><sprite=2><sprite=2>";
        }
        if (starRating >= 3.1f)
        {
            starRatingText.text = starRating.ToString() + " <sprite=0><sprite=0><sprite=0><sprite=1><sprite=2>";
        }
        if (starRating >= 4.0f)
        {
            starRatingText.text = starRating.ToString() + " <sprite=0><sprite=0><sprite=0><sprite=0><sprite=2>";
        }
        if (starRating >= 4.1f)
        {
            starRatingText.text = starRating.ToString() + " <sprite=0><sprite=0><sprite=0><sprite=0><sprite=1>";
        }
        if (starRating >= 5.0f)
        {
            starRatingText.text = starRating.ToString() + " <sprite=0><sprite=0><sprite=0><sprite=0><sprite=0>";
        }

        // Time counts only while the shop is open and no customer is present. Spawning sets
        // willTimeGo false, so customers are handled one at a time.
        if (isOpen && willTimeGo)
        {
            customerDelay += Time.deltaTime;
            // Five blocks with the same body follow, and a rating unlocks every block at or below
            // it. At 3.2, the 1, 2 and 3 star limits are all live, and whichever limit
            // customerDelay reaches first spawns the customer. Each block resets customerDelay to
            // 0, so later blocks stay below positive limits within the same frame.
            if (starRating >= 1f && customerDelay >= delayLimit1Star)
            {
                customer.SetActive(true);
                thoughtBubble1.SetActive(true);
                // The customer's timer restarts from zero and runs until CompleteOrder stops it.
                customer.GetComponent<CustomerTimer>().willTimeUpdate = true;
                customer.GetComponent<CustomerTimer>().customerTime = 0f;
                pauseController.isThereACustomer = true;

                // Random.Range with int arguments excludes the upper bound, so any entry can be
                // picked and the array needs at least one entry. For example, {1, 2, 3} yields 1,
                // 2 or 3 tacos with equal odds.
                int tacosThatCustWants = howManyTacosDoesCustWant[UnityEngine.Random.Range(0, howManyTacosDoesCustWant.Length)];
                customerThoughtBubbleText.text = "I want " + tacosThatCustWants.ToString() + " tacos";

                // tortillas holds the order size that UpdateTacosOut and CompleteOrder compare
                // tortillasOut against.
                tortillas = tacosThatCustWants;
                customerDelay = 0f;
                willTimeGo = false;
                tortillaStack.canIBeClicked = true;
                tortillaStack.gameObject.GetComponent<HoverBubble>().canHover = true;
            }
            if (starRating >= 2f && customerDelay >= delayLimit2Star)
            {
                customer.SetActive(true);
                thoughtBubble1.SetActive(true);
                customer.GetComponent<CustomerTimer>().willTimeUpdate = true;
                customer.GetComponent<CustomerTimer>().customerTime = 0f;
                pauseController.isThereACustomer = true;

                int tacosThatCustWants = howManyTacosDoesCustWant[UnityEngine.Random.Range(0, howManyTacosDoesCustWant.Length)];
                customerThoughtBubbleText.text = "I want " + tacosThatCustWants.ToString() + " tacos";

                tortillas = tacosThatCustWants;
                customerDelay = 0f;
                willTimeGo = false;
                tortillaStack.canIBeClicked = true;
                tortillaStack.gameObject.GetComponent<HoverBubble>().canHover = true;
            }
            if (starRating >= 3f && customerDelay >= delayLimit3Star)
            {
                customer.SetActive(true);
                thoughtBubble1.SetActive(true);
                customer.GetComponent<CustomerTimer>().willTimeUpdate = true;
                customer.GetComponent<CustomerTimer>().customerTime = 0f;
                pauseController.isThereACustomer = true;

                int tacosThatCustWants = howManyTacosDoesCustWant[UnityEngine.Random.Range(0, howManyTacosDoesCustWant.Length)];
                customerThoughtBubbleText.text = "I want " + tacosThatCustWants.ToString() + " tacos";

                tortillas = tacosThatCustWants;
                customerDelay = 0f;
                willTimeGo = false;
                tortillaStack.canIBeClicked = true;
                tortillaStack.gameObject.GetComponent<HoverBubble>().canHover = true;
            }
            if (starRating >= 4f && customerDelay >= delayLimit4Star)
            {
                customer.SetActive(true);
                thoughtBubble1.SetActive(true);
                customer.GetComponent<CustomerTimer>().willTimeUpdate = true;
                customer.GetComponent<CustomerTimer>().customerTime = 0f;
                pauseController.isThereACustomer = true;

                int tacosThatCustWants = howManyTacosDoesCustWant[UnityEngine.Random.Range(0, howManyTacosDoesCustWant.Length)];
                customerThoughtBubbleText.text = "I want " + tacosThatCustWants.ToString() + " tacos";

                tortillas = tacosThatCustWants;
                customerDelay = 0f;
                willTimeGo = false;
                tortillaStack.canIBeClicked = true;
                tortillaStack.gameObject.GetComponent<HoverBubble>().canHover = true;
            }
            if (starRating >= 5f && customerDelay >= delayLimit5Star)
            {
                customer.SetActive(true);
                thoughtBubble1.SetActive(true);
                customer.GetComponent<CustomerTimer>().willTimeUpdate = true;
                customer.GetComponent<CustomerTimer>().customerTime = 0f;
                pauseController.isThereACustomer = true;

                int tacosThatCustWants = howManyTacosDoesCustWant[UnityEngine.Random.Range(0, howManyTacosDoesCustWant.Length)];
                customerThoughtBubbleText.text = "I want " + tacosThatCustWants.ToString() + " tacos";

                tortillas = tacosThatCustWants;
                customerDelay = 0f;
                willTimeGo = false;
                tortillaStack.canIBeClicked = true;
                tortillaStack.gameObject.GetComponent<HoverBubble>().canHover = true;
            }
        }
    }

    /// <summary>
    /// Ratings move in 0.1 steps between 1 and 5. The 4.9 check keeps the rating from passing 5, and
    /// each step is rounded to a tenth so float steps don't drift off it.
    /// </summary>
    public void AddToStarRating()
    {
        if (starRating <= 4.9f)
        {
            starRating = (float)Math.Round(starRating + 0.1f, 1);

            //Update save data
            string[] lines = System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt");
            lines[0] = starRating.ToString();
            System.IO.File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt", lines);
            CheckStarRating();
        }
    }

    public void RemoveFromStarRating()
    {
        // A rating of 1.0 cannot fall further; 1.1 drops to exactly 1.0.
        if (starRating >= 1.1f)
        {
            string[] databaseLines = System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\tutorials_to_show.txt");
            starRating = (float)Math.Round(starRating - 0.1f, 1);

            //Update save data
            string[] lines = System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt");
            lines[0] = starRating.ToString();
            System.IO.File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt", lines);

            if (databaseLines[7] == "1")
            {
                tutorialController.OpenAlert(tutorialPage8);
            }
        }
    }

    /// <summary>
    /// Shows milestone tutorials whose flag line is still "1". Exact float equality is used, which
    /// holds because each step rounds the rating to a tenth.
    /// </summary>
    public void CheckStarRating()
    {
        string[] databaseLines = System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\tutorials_to_show.txt");
        string[] shopStats = System.IO.File.ReadAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt");

        if (starRating == 1.1f && databaseLines[4] == "1")
        {
            tutorialController.OpenAlert(tutorialPage5);
        }
        if (starRating == 1.2f && databaseLines[5] == "1")
        {
            tutorialController.OpenAlert(tutorialPage6);
            tablet.SetActive(true);
            shopStats[1] = "1";
            System.IO.File.WriteAllLines(Application.persistentDataPath + "\\SaveData\\shop_stats.txt", shopStats);
        }
        if (starRating == 2f && databaseLines[6] == "1")
        {
            tutorialController.OpenAlert(tutorialPage7);
        }
        if (starRating == 3f && databaseLines[8] == "1")
        {
            tutorialController.OpenAlert(tutorialPage9);
        }
        if (starRating == 4f && databaseLines[9] == "1")
        {
            tutorialController.OpenAlert(tutorialPage10);
        }
        if (starRating == 5f && databaseLines[10] == "1")
        {
            tutorialController.OpenAlert(tutorialPage11);
        }
    }

    public void CompleteOrder()
    {
        // The customer timer stops whatever the outcome. An exact count shows bubble 2 and raises
        // the rating a tenth; fewer shows bubble 3 and lowers it. With more tortillas out than
        // ordered, neither branch runs, so the customer stays and no CustomerLeave starts, while
        // ServeCustomer still disables its click after calling this.
        customer.GetComponent<CustomerTimer>().willTimeUpdate = false;
        if (tortillasOut == tortillas)
        {
            thoughtBubble1.SetActive(false);
            thoughtBubble2.SetActive(true);
            AddToStarRating();
            StartCoroutine(CustomerLeave());
        }
        if (tortillasOut < tortillas)
        {
            thoughtBubble1.SetActive(false);
            thoughtBubble3.SetActive(true);
            RemoveFromStarRating();
            StartCoroutine(CustomerLeave());
        }
    }

    IEnumerator CustomerLeave()
    {
        // The one-second wait lets the reaction bubble show before everything is hidden and reset.
        yield return new WaitForSeconds(1);
        thoughtBubble1.SetActive(false);
        thoughtBubble2.SetActive(false);
        thoughtBubble3.SetActive(false);
        thoughtBubble4.SetActive(false);
        customer.SetActive(false);
        // Reopens the spawn timer and clears the order counts, served tortillas and toppings for
        // the next customer.
        willTimeGo = true;
        tortillas = 0;
        tortillasOut = 0;
        pauseController.isThereACustomer = false;
        foreach (GameObject tortilla in tortillaObjsOut)
        {
            tortilla.SetActive(false);
        }
        gotTortillas = false;
        tortillaStack.gameObject.GetComponent<HoverBubble>().enabled = false;
        foreach (GameObject topping in tortillaToppings)
        {
            topping.SetActive(false);
        }
        cashRegister.canIBeClicked = false;
        // If the game is paused when the wait ends, willTimeGo is switched back off so no spawn
        // time counts while paused.
        if (pauseController.isPaused)
        {
            willTimeGo = false;
        }
    }

    public void UpdateTacosOut()
    {
        // Only order sizes 1, 2 and 3 are matched. When tortillasOut reaches the order, the stack
        // stops being clickable and its hover is switched off, so no extra tortillas can be taken.
        // An order of 4 or more never sets gotTortillas here.
        if (tortillas == 3 && tortillasOut == 3)
        {
            gotTortillas = true;
            tortillaStack.canIBeClicked = false;
            tortillaStack.gameObject.GetComponent<HoverBubble>().canHover = false;
            tortillaStack.gameObject.GetComponent<HoverBubble>().enabled = false;
        }
        if (tortillas == 2 && tortillasOut == 2)
        {
            gotTortillas = true;
            tortillaStack.canIBeClicked = false;
            tortillaStack.gameObject.GetComponent<HoverBubble>().canHover = false;
            tortillaStack.gameObject.GetComponent<HoverBubble>().enabled = false;
        }
        if (tortillas == 1 && tortillasOut == 1)
        {
            gotTortillas = true;
            tortillaStack.canIBeClicked = false;
            tortillaStack.gameObject.GetComponent<HoverBubble>().canHover = false;
            tortillaStack.gameObject.GetComponent<HoverBubble>().enabled = false;
        }
        // A count of zero clears gotTortillas whatever the order size.
        if (tortillasOut == 0)
        {
            gotTortillas = false;
        }
    }
}
