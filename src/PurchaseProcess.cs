/*
 * Maps game actions to store product IDs and applies purchase results. The Buy methods start a
 * purchase through AndroidPurchase's controller. All of them except BuyAD first check
 * AndroidPurchase.initFinish, and if it is false they hide the DoRotate indicator and return. The
 * Purchase methods grant goods by writing 6 into PlayerPrefs keys that Menu, Tips and ShowByPrefs
 * read. Some of these keys are also recorded through SaveBuy.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class PurchaseProcess : MonoBehaviour {
    public const string AllTipsID1 = "school_level1tips";
    public const string AllTipsID2 = "school_level2tips";
    public const string AllTipsID3 = "school_level3tips";
    public const string AllTipsID4 = "school_level4tips";
    public const string AllTipsID5 = "school_level5tips";
    public const string AllTipsID6 = "school_level6tips";

    public const string AllTipsInGame = "school_alltips";
    public const string Level2ID = "mishi18_guo_unlock";
    public const string Level3ID = "room_18_unlock3";
    public const string Level4ID = "room_18_unlock4";
    public const string ADID = "school_ad";
    public const string Golds = "room24_guo_coin20";
    public static void BuyAD() {
        AndroidPurchase.instance.controller.InitiatePurchase(ADID);
    }

    //购买某一关卡的提示
    public static void BuyLevelTips(int level) {
        if (!AndroidPurchase.initFinish) {
            DoRotate.HideRotate();
            return;
        }
        // A level outside 1 to 6 matches no case, so no purchase starts.
        switch (level) {
            case 1:
                AndroidPurchase.instance.controller.InitiatePurchase(AllTipsID1);
                break;
            case 2:
                AndroidPurchase.instance.controller.InitiatePurchase(AllTipsID2);
                break;
            case 3:
                AndroidPurchase.instance.controller.InitiatePurchase(AllTipsID3);
                break;
            case 4:
                AndroidPurchase.instance.controller.InitiatePurchase(AllTipsID4);
                break;
            case 5:
                AndroidPurchase.instance.controller.InitiatePurchase(AllTipsID5);
                break;
            case 6:
                AndroidPurchase.instance.controller.InitiatePurchase(AllTipsID6);
                break;
        }
    }

    //购买全部提示
    public static void BuyAllTips() {
        if (!AndroidPurchase.initFinish) {
            DoRotate.HideRotate();
            return;
        }
        AndroidPurchase.instance.controller.InitiatePurchase(AllTipsInGame);
    }

    public static void BuyGolds() {
        if (!AndroidPurchase.initFinish) {
            DoRotate.HideRotate();
            return;
        }
        AndroidPurchase.instance.controller.InitiatePurchase(Golds);
    }

    public static void PurchaseTips(int level) {
        // The key is G plus the level, e.g. G3. Tips.CheckPermission accepts this flag for every
        // page of that level.
        PlayerPrefs.SetInt("G" + level, 6);
        SaveBuy.instance.Save("G" + level);
    }

    public static void PurchaseAllTips() {
        // The loop sets G1 through G6, the same six levels that have per-level tip products above.
        for (int i = 1; i <= 6; i++) {//在此处修改游戏提示
            PlayerPrefs.SetInt("G" + i, 6);
            SaveBuy.instance.Save("G" + i);
        }
    }

    public static void PurchaseAD() {
        PlayerPrefs.SetInt("ADS", 6);

        SaveBuy.instance.Save("ADS");

        // ADS.instance is null when no banner object is alive. The check skips hiding and
        // destroying in that case.
        if (ADS.instance != null) {
            ADS.instance.HideBanner();
            Destroy(ADS.instance.gameObject);
        }
    }



    public static void PurchaseGold() {
        // Adds 20 to the stored coin count, starting from 0 when the key is unset, then refreshes
        // the shown total.
        PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + 20);
        UIDO.UpdateGoldText();
    }

    /// <summary>
    /// Only the flag is written. Menu reads it in Start, so the level button unlocks the next time
    /// the menu loads unless an UnlockLevel method is called directly.
    /// </summary>
    public static void PurchaseLevel(int level) {
        PlayerPrefs.SetInt("LevelOpen" + level, 6);
    }
}
