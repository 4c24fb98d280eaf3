/*
 * Sells click power for green money: each purchase adds incClickPower to Click.moneyperclick and
 * counts toward the green purchase statistic. Count, cost and multipliers are saved under keys
 * built from itemName. As in ItemManager, the price is costIncremental × (1.15 + multCost)^count.
 * multCost rises by 0.01 every tenth purchase and multIncrement by 1 every twenty-fifth, and
 * ShopUpgrade can also multiply multIncrement.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour
{
    public Click click;
    public Text incInfo;
    public Text costInfo;
    public Text countInfo;
    public float count;
    public float clickPower;
    public float incClickPower;
    public string itemName;
    /// <summary>
    /// Price of the next purchase.
    /// </summary>
    float cost;
    public float costIncremental;
    /// <summary>
    /// Added to the 1.15 cost base.
    /// </summary>
    float multCost;
    public float multIncrement;
    public Button boton;
    public Exp exp;


    void Awake()
    {
        
        if (PlayerPrefs.HasKey("Contador " + itemName))
        {
            count = PlayerPrefs.GetFloat("Contador " + itemName);
        }
        else
        {
            count = 0;
        }
        if (PlayerPrefs.HasKey("multCost " + itemName))
        {
            multCost = PlayerPrefs.GetFloat("multCost " + itemName);
        }
        else
        {
            multCost = 0;
        }
        if (PlayerPrefs.HasKey("multIncrement " + itemName))
        {
            multIncrement = PlayerPrefs.GetFloat("multIncrement " + itemName);
        }
        else
        {
            multIncrement = 1;
        }
        if (PlayerPrefs.HasKey("Cost " + itemName))
        {
            cost = PlayerPrefs.GetFloat("Cost " + itemName);
        }
        else
        {
            cost = costIncremental;
        }
        if (PlayerPrefs.HasKey("ClickPower " + itemName))
        {
            incClickPower = PlayerPrefs.GetFloat("ClickPower " + itemName);
        }
        else
        {
            // On a first run the level bonus is not yet included; UpdateMultiplier in the first
            // Update applies it.
            incClickPower = clickPower*multIncrement;
        }
    }

    void Start ()
    {
        boton.interactable = false;
    }

    void Update()
    {
        incInfo.text = "<color=#733585>" + "+" + incClickPower.ToString("F2") + "</color>";
        costInfo.text = " <color=#0B5E08>" + cost.ToString("F0") + "</color>";
        countInfo.text = "\u00D7" + count;

        if(click.moneyG >= cost){
            boton.interactable = true;
        }else {
            boton.interactable = false;
        }

        
        UpdateMultiplier();

        PlayerPrefs.SetFloat("Contador " + itemName, count);
        PlayerPrefs.SetFloat("multCost " + itemName, multCost);
        PlayerPrefs.SetFloat("multIncrement " + itemName, multIncrement);
        PlayerPrefs.SetFloat("Cost " + itemName, cost);
        PlayerPrefs.SetFloat("ClickPower " + itemName, incClickPower);

    }

    
    public void PurchasedUpgrade(){
        if(click.moneyG >= cost){
        click.ContadorVerde();
        click.moneyG = click.moneyG - cost;
        count = count + 1;

        // moneyperclick accumulates the increase as it stood at each purchase.
        click.moneyperclick=click.moneyperclick+incClickPower;
            if(count%10==0){
                multCost = multCost+0.01f;
            }
            if(count%25==0){
                multIncrement++;
            }

        // Example with costIncremental 20 and multCost 0: the first purchase sets cost to 23, and
        // the second sets it to 26 (26.45 rounded).
        cost=Mathf.Round(costIncremental * Mathf.Pow(1.15f + multCost, count));
        UpdateMultiplier();
        }
    }
    
    public void UpdateMultiplier()
    {
        // Recomputed every frame, so a new level or a ShopUpgrade multiplier applies to the next
        // purchase at once.
        incClickPower = (clickPower * multIncrement)*exp.inclvl;
    } 

    public void Reset()
    {
        count = 0;
        multCost = 0;
        multIncrement = 1;
        cost = costIncremental;
        // Click.moneyperclick is not touched here; Click.Reset sets it back to 1.
        incClickPower = clickPower * multIncrement;
    }
}
