/*
 * Works like ShopUpgrade but for purple money: buying it once multiplies an ItemManager's mult2 by
 * multMultiply and then hides the offer. sino2 is saved as an int under its own key prefix, so it
 * does not clash with ShopUpgrade's sino.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopUpgrade2 : MonoBehaviour
{
    public Click click;
    public ItemManager item;
    public Text costInfo;
    public Text incInfo;
    public float costShop;
    public float multMultiply;
    public Button boton;
    public string itemName;
    public int sino2;

    void Awake()
    {
        if (PlayerPrefs.HasKey("sino2" + itemName))
        {
            sino2 = PlayerPrefs.GetInt("sino2" + itemName);
        }
        else
        {
            sino2 = 1;
        }
    }

    void Start()
    {
        boton.interactable = false;
    }

    void Update()
    {
        costInfo.text = "<color=#733585>" + costShop.ToString("F0") + "</color>";
        incInfo.text = "\u00D7 " + multMultiply + " each upgrade ";

        if (click.moneyM >= costShop)
        {
            boton.interactable = true;
        }
        else
        {
            boton.interactable = false;
        }

        // Same order as in ShopUpgrade: the flag is saved first, then the object may deactivate.
        PlayerPrefs.SetInt("sino2" + itemName, sino2);

        UpdateStatus();

    }

    public void UpdateStatus()
    {
        if (sino2 == 1)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void ShopUpgrades()
    {
        if (click.moneyM >= costShop)
        {
            click.moneyM = click.moneyM - costShop;
            // The product stacks with the +1 that ItemManager adds on every 25th purchase.
            // Example: mult2 1 times 2 gives 2, and the 25th purchase then makes it 3.
            item.mult2 = item.mult2 * multMultiply;


            sino2 = 0;
        }
    }

    public void Reset()
    {
        sino2 = 1;
        // Reactivates the object here, because once hidden it no longer runs Update.
        UpdateStatus();

    }
}
