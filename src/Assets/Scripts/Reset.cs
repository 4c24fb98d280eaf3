/*
 * Restores a new game by calling Reset on every linked component. ItemManager.Reset also deletes
 * every PlayerPrefs key, after which each component's Update saves its freshly reset fields again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Reset : MonoBehaviour
{
    public Click click;
    public UpgradeManager[] uManager;
    public ShopUpgrade[] sUpgrade;
    public ItemManager[] iManage;
    public ShopUpgrade2[] sUpgrade2;
    public MoneyPerSecond MoneyPerSecondSystem;
    public AdController AdSystem;
    public Exp exp;

    public void MainReset()
    {
        click.Reset();
        foreach(UpgradeManager upgradeM in uManager)
        {
            upgradeM.Reset();
        }
        foreach(ItemManager itemM in iManage)
        {
            itemM.Reset();
        }
        foreach(ShopUpgrade shopU in sUpgrade)
        {
            shopU.Reset();
        }
        foreach(ShopUpgrade2 shopU2 in sUpgrade2)
        {
            shopU2.Reset();
        }
        MoneyPerSecondSystem.Reset();
        AdSystem.Reset();
        exp.Reset();
    }
}
