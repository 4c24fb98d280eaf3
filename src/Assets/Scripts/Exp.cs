/*
 * Tracks experience and level. Experience adds points per click, scaled by 1.02 for each level
 * above 1. Update checks for a level-up each frame, raises the requirement by a factor of 1.21 per
 * level and sets inclvl, the 1.01-per-level bonus that Click, ItemManager and UpgradeManager
 * multiply into their values. All fields are saved every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Exp : MonoBehaviour
{
    public Text lvltext;
    public Text crtext;
    public float lvl;
    public float exp;
    public float reqexp;
    public float originalreqexp;
    public float totalexp;
    public float inclvl;
    public float XPC;

    void Awake()
    {
        if (PlayerPrefs.HasKey("lvl"))
        {
            lvl = PlayerPrefs.GetFloat("lvl");
        }
        else
        {
            lvl = 1;
        }

        if (PlayerPrefs.HasKey("exp"))
        {
            exp = PlayerPrefs.GetFloat("exp");
        }
        else
        {
            exp = 0;
        }
        if (PlayerPrefs.HasKey("originalreqexp"))
        {
            originalreqexp = PlayerPrefs.GetFloat("originalreqexp");
        }
        else
        {
            originalreqexp = 100;
        }
        if (PlayerPrefs.HasKey("reqexp"))
        {
            reqexp = PlayerPrefs.GetFloat("reqexp");
        }
        else
        {
            
            // A fresh save needs 100 points to reach level 2.
            reqexp = originalreqexp;
        }
        if (PlayerPrefs.HasKey("totalexp"))
        {
            totalexp = PlayerPrefs.GetFloat("totalexp");
        }
        else
        {
            totalexp = 0;
        }
         if (PlayerPrefs.HasKey("inclvl"))
        {
            inclvl = PlayerPrefs.GetFloat("inclvl");
        }
        else
        {
            inclvl = 1;
        }
        if (PlayerPrefs.HasKey("XPC"))
        {
            XPC = PlayerPrefs.GetFloat("XPC");
        }
        else
        {
            XPC = 1;
        }
    }

    public void Update()
    {
        // At most one level is gained per frame, and exp restarts at 0 without carrying any
        // excess. Example on reaching level 2: reqexp = 100 × 1.21² = 146.41 and inclvl = 1.01.
        if(exp >= reqexp){
            lvl++;
            exp=0;
            reqexp = originalreqexp * Mathf.Pow(1.21f, lvl);
            inclvl=0f+(1f*Mathf.Pow(1.01f,lvl-1));
        }
        lvltext.text = "Lvl:" + lvl + "   " + exp.ToString("F2") + "/" + reqexp.ToString("F2");
        crtext.text = "EXP per click: " + XPC;
        PlayerPrefs.SetFloat("lvl", lvl);
        PlayerPrefs.SetFloat("exp", exp);
        PlayerPrefs.SetFloat("reqexp", reqexp);
        PlayerPrefs.SetFloat("totalexp", totalexp);
        PlayerPrefs.SetFloat("originalreqexp", originalreqexp);
        PlayerPrefs.SetFloat("inclvl", inclvl);
        PlayerPrefs.SetFloat("XPC", XPC);

    }

    public void Experience()
    {
        if(lvl==1)
        {
            
        exp = exp + 1f;
        totalexp = totalexp + 1f;

        }else
        {
            // At level 3 each call adds 1.02² = 1.0404 points.
            exp = exp + 1f*Mathf.Pow(1.02f,lvl-1);
            totalexp = totalexp + 1f*Mathf.Pow(1.02f,lvl-1);
        }
        RefreshEXP();

    }
    /// <summary>
    /// Refreshed only when experience is gained, so after a level-up the label shows the new value
    /// from the first click on. The value is rounded to hundredths for display only; the points
    /// added in Experience are unrounded.
    /// </summary>
    private void RefreshEXP()
    {
        if(lvl==1){
            XPC = 1f;
        }else{
            XPC = (Mathf.Round((1f*Mathf.Pow(1.02f,lvl-1))*100f)/100f);
        }
    }

    /// <summary>
    /// Called from Reset.MainReset to return to level 1.
    /// </summary>
    public void Reset ()
    {
        lvl=1;
        exp=0;
        originalreqexp = 100;
        reqexp = originalreqexp;
        totalexp=0;
        inclvl=1;
        XPC=1;
    }
}
