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
    float cost;
    public float mult;
    public float mult2;
    public Click moneyG;


    public float mps;
    public Button boton;
    public Exp exp;


    void Awake()
    {
        
        if (PlayerPrefs.HasKey("Contador2 " + itemName.ToString()))
        {
            count = PlayerPrefs.GetFloat("Contador2 " + itemName.ToString());
        }
        else
        {
            count = 0;
        }
        if (PlayerPrefs.HasKey("multCost2 " + itemName.ToString()))
        {
            mult = PlayerPrefs.GetFloat("multCost2 " + itemName.ToString());
        }
        else
        {
            mult = 0;
        }
        if (PlayerPrefs.HasKey("multIncrement2 " + itemName.ToString()))
        {
            mult2 = PlayerPrefs.GetFloat("multIncrement2 " + itemName.ToString());
        }
        else
        {
            mult2 = 1;
        }
        if (PlayerPrefs.HasKey("Cost2 " + itemName.ToString()))
        {
            cost = PlayerPrefs.GetFloat("Cost2 " + itemName.ToString());
        }
        else
        {
            cost = costIncremental;
        }
        if (PlayerPrefs.HasKey("TickValue " + itemName.ToString()))
        {
            incTickValue = PlayerPrefs.GetFloat("TickValue " + itemName.ToString());
        }
        else
        {
            incTickValue = tickValue*mult2;
        }
        if (PlayerPrefs.HasKey("MPS " + itemName.ToString()))
        {
            mps = PlayerPrefs.GetFloat("MPS " + itemName.ToString());
        }
        else
        {
            mps = 0;
        }

    }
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

        PlayerPrefs.SetFloat("Contador2 " + itemName.ToString(), count);
        PlayerPrefs.SetFloat("multCost2 " + itemName.ToString(), mult);
        PlayerPrefs.SetFloat("multIncrement2 " + itemName.ToString(), mult2);
        PlayerPrefs.SetFloat("Cost2 " + itemName.ToString(), cost);
        PlayerPrefs.SetFloat("TickValue " + itemName.ToString(), incTickValue);
        PlayerPrefs.SetFloat("MPS " + itemName.ToString(), mps);

    }

    public void PurchasedItem()
    {
        if(click.moneyM>=cost){
        click.ContadorMorado();
        click.moneyM = click.moneyM - cost;
        count = count + 1;
        mps = mps + incTickValue;
            if(count%10==0){
                mult = mult+0.01f;
            }
            if(count%25==0){
                mult2++;
            }

        cost=Mathf.Round(costIncremental * Mathf.Pow(1.15f + mult, count));
        UpdateMultiplier();
        }
    }

    public void UpdateMultiplier()
    {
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
        PlayerPrefs.DeleteAll();
    }
}
