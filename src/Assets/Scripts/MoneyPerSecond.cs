/*
 * Pays green income. A coroutine runs once per second and adds the sum of every item's mps, times
 * the ad multiplier, to Click.moneyG and to the lifetime green total. Update shows and saves that
 * rate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoneyPerSecond : MonoBehaviour
{
    public Text mpsText;
    public Click click;
    public ItemManager[] itemM;
    public AdController ads;

    public float MoneyPerSecondTotal;

    void Awake()
    {
        if (PlayerPrefs.HasKey("MPS2 "))
        {
            // The loaded rate is shown only until the first tick replaces it.
            MoneyPerSecondTotal = PlayerPrefs.GetFloat("MPS2 ");
        }
        else
        {
            MoneyPerSecondTotal = 0;
        }

    }
    void Start()
    {
        StartCoroutine(AutoTick());
    }

    // Update is called once per frame
    void Update()
    {
        mpsText.text = " " + MoneyPerSecondTotal.ToString("F2");
        PlayerPrefs.SetFloat("MPS2 ", MoneyPerSecondTotal);
    }

    public float GetMPS()
    {
        float multi = 0;
        foreach (ItemManager itemManager in itemM)
        {
            // Example: items at 2 and 3 with ad x2 give 10 per second.
            multi = multi + (itemManager.mps)*ads.adMultiplier;
        }
        return MoneyPerSecondTotal = multi;
    }

    public void AutoMPS()
    {
        click.moneyG = click.moneyG + GetMPS();
    }

    IEnumerator AutoTick()
    {
        while (true)
        {
            AutoMPS();
            // Uses the rate that GetMPS just stored inside AutoMPS, so both totals grow by the
            // same amount.
            click.totalMoneyG = click.totalMoneyG + MoneyPerSecondTotal;
            yield return new WaitForSeconds(1f);
        }
    }

    public void Reset()
    {
        MoneyPerSecondTotal=0;
    }
}
