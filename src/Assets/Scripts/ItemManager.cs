/*
 * Manages one generator bought with purple money. Each purchase adds to mps, the green income that
 * MoneyPerSecond sums every second. Every field is saved under keys built from itemName, so each
 * instance needs its own name. Cost grows geometrically with count: each tenth purchase raises the
 * cost base and each twenty-fifth raises the per-purchase increase. Update keeps incTickValue in
 * step with mult2 and the level bonus and enables the buy button only when it can be afforded.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemManager : MonoBehaviour
{
    //Public
    public Text incInfo;
    public Text costInfo;
    public Text countInfo;
    public Click click;
    public float costIncremental;
    public float tickValue;
    public float incTickValue;
    public float count;
    public string itemName;
    /// <summary>
    /// Price of the next purchase, set from costIncremental, the save or PurchasedItem.
    /// </summary>
    float cost;
    public float mult;
    public float mult2;
    public Click moneyG;


    public float mps;
    public Button boton;
    public Exp exp;


    void Awake()
    {
        
        if (PlayerPrefs.HasKey("Contador2 " + itemName))
        {
            count = PlayerPrefs.GetFloat("Contador2 " + itemName);
        }
        else
        {
            count = 0;
        }
        if (PlayerPrefs.HasKey("multCost2 " + itemName))
        {
            mult = PlayerPrefs.GetFloat("multCost2 " + itemName);
        }
        else
        {
            mult = 0;
        }
        if (PlayerPrefs.HasKey("multIncrement2 " + itemName))
        {
            mult2 = PlayerPrefs.GetFloat("multIncrement2 " + itemName);
        }
        else
        {
            mult2 = 1;
        }
        if (PlayerPrefs.HasKey("Cost2 " + itemName))
        {
            cost = PlayerPrefs.GetFloat("Cost2 " + itemName);
        }
        else
        {
            cost = costIncremental;
        }
        if (PlayerPrefs.HasKey("TickValue " + itemName))
        {
            incTickValue = PlayerPrefs.GetFloat("TickValue " + itemName);
        }
        else
        {
            incTickValue = tickValue*mult2;
        }
        if (PlayerPrefs.HasKey("MPS " + itemName))
        {
            mps = PlayerPrefs.GetFloat("MPS " + itemName);
        }
        else
        {
            mps = 0;
        }

    }
    /// <summary>
    /// The button starts disabled, and Update enables it once moneyM covers the cost.
    /// </summary>
    void Start ()
    {
        boton.interactable = false;
    }
    // Update is called once per frame
    void Update()
    {
        incInfo.text = "<color=#0B5E08>" + "+" + incTickValue.ToString("F2") + "</color>";
        costInfo.text = " <color=#733585>" + cost.ToString("F0") + "</color>";
        countInfo.text = "\u00D7" + count;
        if(click.moneyM >= cost){
            boton.interactable = true;
        }else {
            boton.interactable = false;
        }
        UpdateMultiplier();

        PlayerPrefs.SetFloat("Contador2 " + itemName, count);
        PlayerPrefs.SetFloat("multCost2 " + itemName, mult);
        PlayerPrefs.SetFloat("multIncrement2 " + itemName, mult2);
        PlayerPrefs.SetFloat("Cost2 " + itemName, cost);
        PlayerPrefs.SetFloat("TickValue " + itemName, incTickValue);
        PlayerPrefs.SetFloat("MPS " + itemName, mps);

    }

    public void PurchasedItem()
    {
        if(click.moneyM>=cost){
        click.ContadorMorado();
        click.moneyM = click.moneyM - cost;
        count = count + 1;
        // Adds the increase as it stands at purchase time; earlier purchases are not recalculated
        // when inclvl or mult2 change later.
        mps = mps + incTickValue;
            if(count%10==0){
                mult = mult+0.01f;
            }
            if(count%25==0){
                mult2++;
            }

        // Example with costIncremental 100 and mult 0: after the first purchase cost is 115, and
        // after the second it is 132 (132.25 rounded).
        cost=Mathf.Round(costIncremental * Mathf.Pow(1.15f + mult, count));
        UpdateMultiplier();
        }
    }

    public void UpdateMultiplier()
    {
        // Recomputed every frame, so a new level or a ShopUpgrade2 change to mult2 applies to the
        // next purchase right away.
        incTickValue = (tickValue *mult2)*exp.inclvl;
    } 

    public void Reset()
    {
        count = 0;
        mult = 0;
        mult2 = 1;
        cost = costIncremental;
        mps = 0;
        incTickValue = tickValue *mult2;
        // Deletes every PlayerPrefs key of every script, not just this item's; the other
        // components' Update calls write their current values back on the following frame.
        PlayerPrefs.DeleteAll();
    }
}
