/*
 * Initializes Unity Ads once for the whole game, polls ad readiness into a static flag, and shows
 * rewarded videos that credit coins. ShowRewardedAd picks one of two result handlers and bumps the
 * WatchTimes preference. On a finished view, the handler adds coins to Counts, stamps
 * ADS.instance.timePass and refreshes every coin label.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System;

public class UnityAD : MonoBehaviour
{
    public static bool adReady;
    public static UnityAD instance;
    private void Start()
    {
        // Only the first instance initializes and survives scene loads; later copies return here
        // and do nothing further.
        if (instance != null)
        {
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false/*ios */);


        // Refreshes adReady after 1s and then every 5s; VideoButtonShow reads this flag.
        InvokeRepeating("CheckIsReady", 1, 5);

       

    }









    private void CheckIsReady()
    {
        adReady = Advertisement.IsReady();

        Debug.Log(adReady);
    }

   


    public void ShowRewardedAd(int counts)
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
          


            // A counts value of 2 uses the smaller reward; any other value uses the doubled one.
            if (counts == 2)
            {
                
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);


            }
            else
            {
                

                 var options = new ShowOptions { resultCallback = HandleShowResult3 };
                 Advertisement.Show("rewardedVideo", options);

            }
            // Counts each show attempt regardless of its outcome; an unset value starts at 1.
            if (PlayerPrefs.GetInt("WatchTimes") != 0)
            {
                PlayerPrefs.SetInt("WatchTimes", PlayerPrefs.GetInt("WatchTimes") + 1);
            }
            else
            {
                PlayerPrefs.SetInt("WatchTimes", 1);
            }
            Debug.Log(PlayerPrefs.GetInt("WatchTimes"));
        }
    }
    private void HandleShowResult(ShowResult result)
    {
        // Only a finished view pays; skipped or failed views add nothing. With two or fewer
        // watches a view gives 5 coins, and after that a random 3, 6 or 9.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                if (PlayerPrefs.GetInt("WatchTimes") > 2)
                {
                    PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + GetRandomInt());
                }
                else
                {
                    PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + 5);

                }
                if (ADS.instance!=null)
                {
                    ADS.instance.timePass = (int)UnityEngine.Time.time;
                }
                UIDO.UpdateGoldText();
                break;
        }
    }
    private void HandleShowResult3(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // From two watches on, this gives twice the random amount, so 6 becomes 12; before
                // that it gives a flat 10.
                if (PlayerPrefs.GetInt("WatchTimes") >= 2)
                {
                    PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + GetRandomInt() * 2);
                }
                else
                {

                    PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + 10);
                }
                if (ADS.instance != null)
                {
                    ADS.instance.timePass = (int)UnityEngine.Time.time;
                }
                UIDO.UpdateGoldText();
                break;
        }
    }

    private int GetRandomInt()
    {
        System.Random rd = new System.Random();
        // Next(1, 11) yields 1 to 10. Values 1 to 5 give 3, 6 and 7 give 6, and 8 to 10 give 9, so
        // the odds are 50, 20 and 30 percent.
        int a = rd.Next(1, 11);
        int result = 2;
        if (a <= 5)
        {
            result = 3;
        }
        else if (a > 5 && a < 8)
        {
            result = 6;
        }
        else
        {
            result = 9;
        }
        return result;
    }

}
