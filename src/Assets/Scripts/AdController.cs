/*
 * Runs a rewarded-video bonus. Each fully watched ad raises adMultiplier by one, up to 4, and adds
 * 54000 to timer. A coroutine started in Start takes 60 off timer every second and drops the
 * multiplier back to 1 once timer is no longer positive, so one ad buys 900 ticks, about fifteen
 * minutes. Update turns timer into an hours:minutes:seconds label and saves both values to
 * PlayerPrefs each frame, while Click and MoneyPerSecond read adMultiplier directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdController : MonoBehaviour
{
    //Multiplier
    public float adMultiplier;
    public Text adDisplay;
    public Text timeLeft;
    public float timer;
    public float segundos;
    public float minutos;
    public float horas;
    public float horasM;
    public float minutosM;
    public float segundosM;
    public Button adbutton;

    /// <summary>
    /// Restores the saved multiplier and timer, falling back to x1 and no bonus time on a first
    /// run.
    /// </summary>
    private void Awake()
    {
        if (PlayerPrefs.HasKey("AdMultiplier"))
        {
            adMultiplier = PlayerPrefs.GetFloat("AdMultiplier");
        }
        else
        {
            adMultiplier = 1;
        }

        if (PlayerPrefs.HasKey("Timer"))
        {
            timer = PlayerPrefs.GetFloat("Timer");
        }
        else
        {
            timer = 0;
        }
    }

    public void ShowRewardedAd()
    {
         // No ad is offered once the multiplier has reached 4, and HandleShowResult checks the cap
         // again when the result comes back.
         if (adMultiplier < 4f && Advertisement.IsReady("rewardedVideo"))
        {
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
        }
    }

    //Ads
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished ad grants the reward; skipped and failed ads are just logged.
            case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");
                    if (adMultiplier < 4f){
                        adMultiplier++;
                        timer = timer + 54000f;
                    }
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    void Start()
    {
        StartCoroutine(Segundero());
        
    }


    // Update is called once per frame
    void Update()
    {
        // timer falls by 60 per real second, so timer/60 is the seconds left. Example: timer 54000
        // gives 900 seconds, 15 minutes and 0 hours, shown as "00:15:00".
        segundos = (Mathf.FloorToInt(timer/60)); //60
        minutos = (Mathf.FloorToInt(segundos/60)); //60
        horasM = (Mathf.FloorToInt(minutos/60));
        minutosM = minutos - (horasM*60);
        segundosM = segundos - (minutos*60);
        adDisplay.text = "x " + adMultiplier;


        // The four branches pad minutes and seconds below 10 with a leading zero; hours always get
        // a leading zero.
        if (minutosM >= 10)
        {
            if(segundosM >= 10){
                timeLeft.text = "Time Left: \n0" + horasM + ":"
                          + minutosM + ":" + segundosM;
            }else{
                timeLeft.text = "Time Left: \n0" + horasM + ":"
                          + minutosM + ":0" + segundosM;
            }
        }else
        {
            if(segundosM >= 10){
                timeLeft.text = "Time Left: \n0" + horasM + ":0"
                          + minutosM + ":" + segundosM;
            }else{
                timeLeft.text = "Time Left: \n0" + horasM + ":0"
                           + minutosM + ":0" + segundosM;
            }  
        }

        Segundero();
        PlayerPrefs.SetFloat("AdMultiplier", adMultiplier);
        PlayerPrefs.SetFloat("Timer", timer);
    }

     /// <summary>
     /// Called from Reset.MainReset to drop any running bonus.
     /// </summary>
     public void Reset()
    {
        adMultiplier = 1;
        timer = 0;
    }

    IEnumerator Segundero(){
        while(true){
            // The coroutine waits one second between passes, so this subtraction happens once per
            // real second.
            if(timer>0){
                timer = timer - 60f; //60

            }else{
                
                // Set on every tick while no time is left, which ends the bonus once timer runs
                // out.
                adMultiplier = 1;
                
            }
            yield return new WaitForSeconds(1);
        }
    }



}
