/*
 * Sells a one-time upgrade for green money that multiplies an UpgradeManager's multIncrement by
 * multMultiply. sino is 1 while the upgrade is for sale and 0 once bought. It is saved as an int
 * and decides whether the GameObject stays active.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopUpgrade : MonoBehaviour
{
    public Click click;
    public UpgradeManager upgrade;
    public Text costInfo;
    public Text incInfo;
    public float costShop;
    public float multMultiply;
    public Button boton;
    public string itemName;
    public int sino;

        void Awake()
    {
        if (PlayerPrefs.HasKey("sino"+ itemName))
        {
            sino = PlayerPrefs.GetInt("sino" + itemName);
        }
        else
        {
            sino = 1;
        }
    }

    void Start ()
    {
        boton.interactable = false;
    }

    void Update () 
    {
        costInfo.text = "<color=#0b5e08>" + costShop.ToString("F0") + "</color>";
        incInfo.text = "\u00D7 " + multMultiply + " each upgrade ";

        if (click.moneyG >= costShop){
            boton.interactable = true;
        }else{
            boton.interactable = false;
        }

        // Saved before UpdateStatus, so the 0 set by a purchase is stored before the object
        // deactivates and its Update stops running.
        PlayerPrefs.SetInt("sino"+ itemName,sino);

        UpdateStatus();
        
    }

    public void UpdateStatus()
    {
        if(sino == 1)
        {
            gameObject.SetActive (true);
        }else {
            gameObject.SetActive (false);
        }
    }

    public void ShopUpgrades(){
        if(click.moneyG>=costShop){
            click.moneyG = click.moneyG - costShop;
            // The multiplier reaches UpgradeManager, whose UpdateMultiplier applies it to the next
            // click-power purchase.
            upgrade.multIncrement=upgrade.multIncrement*multMultiply;


            sino=0;
        }
    }

    public void Reset()
    {
        sino=1;
        // Reactivates the object here, since a hidden object receives no Update calls.
        UpdateStatus();

    }
}
