/*
 * Holds the two currencies: purple (moneyM), earned by clicking, and green (moneyG), fed in by
 * MoneyPerSecond. It also holds lifetime statistics. Each frame Update recomputes the value of one
 * click from moneyperclick, the ad multiplier and the level bonus from Exp, refreshes the labels
 * and saves every field to PlayerPrefs. Upgrade and item scripts spend the currencies, raise
 * moneyperclick and bump the purchase counters through the public members here.
 */
using UnityEngine;
using UnityEngine.UI;

public class Click : MonoBehaviour
{
    //Money
    public Text moneyDisplay;
    public Text moneyDisplay2;
    public Text ClickRateText;
    public Text Gtotales;
    public float moneyM;
    public float moneyG;
    public float moneyperclick = 1f;
    public AdController ads;
    public float click;

    //Estadisticas
    public float totalClicks;
    public float totalMoneyM;
    public float totalMoneyG;
    public float contadorM;
    public float contadorG;

    public Exp exp;
    /// <summary>
    /// Loads each saved value, defaulting to zero for money and statistics and to one unit per
    /// click.
    /// </summary>
    private void Awake()
    {
        //Dinero
        if (PlayerPrefs.HasKey("DineroM"))
        {
            moneyM = PlayerPrefs.GetFloat("DineroM");
        }
        else
        {
            moneyM = 0;
        }
        if (PlayerPrefs.HasKey("DineroG"))
        {
            moneyG = PlayerPrefs.GetFloat("DineroG");
        }
        else
        {
            moneyG = 0;
        }
        if (PlayerPrefs.HasKey("MPC"))
        {
            moneyperclick = PlayerPrefs.GetFloat("MPC");
        }
        else
        {
            moneyperclick = 1;
        }

        //Estadisticas
        if (PlayerPrefs.HasKey("ClicksTotales"))
        {
            totalClicks = PlayerPrefs.GetFloat("ClicksTotales");
        }
        else
        {
            totalClicks = 0;
        }
        if (PlayerPrefs.HasKey("DineroMTotal"))
        {
            totalMoneyM = PlayerPrefs.GetFloat("DineroMTotal");
        }
        else
        {
            totalMoneyM = 0;
        }
        if (PlayerPrefs.HasKey("DineroGTotal"))
        {
            totalMoneyG = PlayerPrefs.GetFloat("DineroGTotal");
        }
        else
        {
            totalMoneyG = 0;
        }
        if (PlayerPrefs.HasKey("ContadorG"))
        {
            contadorG = PlayerPrefs.GetFloat("ContadorG");
        }
        else
        {
            contadorG = 0;
        }
        if (PlayerPrefs.HasKey("ContadorM"))
        {
            contadorM = PlayerPrefs.GetFloat("ContadorM");
        }
        else
        {
            contadorM = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {  
        // Rounds to hundredths before the level bonus is applied. Example: moneyperclick 1.5 with
        // ad x2 gives 3.00, and times inclvl 1.01 that gives 3.03.
        click=(Mathf.Round((moneyperclick * ads.adMultiplier) * 100f)/100f)*exp.inclvl;
        moneyDisplay.text = "  " + moneyM.ToString("F0");
        moneyDisplay2.text = "  " + moneyG.ToString("F0"); 
        ClickRateText.text = "  " + click.ToString("F2");
        // Written every frame, so the stored values are never more than a frame behind the fields.
        PlayerPrefs.SetFloat("DineroM",moneyM);
        PlayerPrefs.SetFloat("DineroG",moneyG);
        PlayerPrefs.SetFloat("MPC",moneyperclick);

        // One rich-text block with a black label and a value on each line, covering the lifetime
        // statistics and Exp's total experience.
        Gtotales.text = "<color=#000000>Total Clicks - </color>" + totalClicks.ToString("F0") + "\n" + "<color=#000000>Green money obtained - </color>" + totalMoneyG.ToString("F2") + "\n" + "<color=#000000>Purple money obtained - </color>" + totalMoneyM.ToString("F2") + "\n" + "<color=#000000>Green upgrades purchased - </color>" + contadorG.ToString("F0") + "\n" + "<color=#000000>Purple upgrades purchased - </color>" + contadorM.ToString("F0") + "\n" + "<color=#000000>Total EXP obtained - </color>" + exp.totalexp.ToString("F2");
        PlayerPrefs.SetFloat("ClicksTotales",totalClicks);
        PlayerPrefs.SetFloat("DineroMTotal",totalMoneyM);
        PlayerPrefs.SetFloat("DineroGTotal", totalMoneyG);
        PlayerPrefs.SetFloat("ContadorG", contadorG);
        PlayerPrefs.SetFloat("ContadorM", contadorM);


    }

    /// <summary>
    /// Uses the click value computed by the latest Update, so a change to moneyperclick counts from
    /// the next frame on.
    /// </summary>
    public void Clicked()
    {
        moneyM = moneyM + (click);

        totalClicks++;
    }

    public void Clicked2()
    {
        // Adds to the lifetime purple total only; the spendable balance and the click count are
        // handled by Clicked.
        totalMoneyM = totalMoneyM + (click);
    }

    /// <summary>
    /// Clears currencies, click power and statistics; the next Update writes the cleared values
    /// back to PlayerPrefs.
    /// </summary>
    public void Reset()
    {
        moneyG=0;
        moneyM=0;
        moneyperclick = 1;

        totalClicks=0;
        totalMoneyG=0;
        totalMoneyM=0;
        contadorG=0;
        contadorM=0;
    }

    /// <summary>
    /// Called by UpgradeManager on each green purchase, while ContadorMorado is called by
    /// ItemManager on each purple purchase.
    /// </summary>
    public void ContadorVerde()
    {
        contadorG++;
    }

    public void ContadorMorado()
    {
        contadorM++;
    }

    /// <summary>
    /// Grants one million of each currency.
    /// </summary>
    public void Gratis()
    {
        moneyM = moneyM + 1000000;
        moneyG = moneyG + 1000000;
    }

}
