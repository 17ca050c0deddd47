/*
 * Shows a shop sub-panel that offers rewarded video ads for gold. It builds the panel from a
 * prefab on the first call and reuses it afterwards. The static fields hold the panel and its
 * counter text, so ShowUnityADPanel must run before the click handlers, CloseGoldPanel or
 * UpdateCountText use them. Each video button passes a count to UnityAD, and the second button is
 * held back by a 15 minute cooldown saved in PlayerPrefs under WatchTime.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GetCreateGold : MonoBehaviour
{

    static Transform tr;
    static Transform btn_videoPlayOut;
    static Text countText;
    public static void ShowUnityADPanel()
    {
        SoundsManager.PlaySound_OpenTool();
        UIDO.UpdateGoldText();
        PanelManager.GetInstance().shopRoot.gameObject.SetActive(true);
        // Finding the panel by child name lets later calls reuse the instance loaded on the first
        // call instead of loading it again.
        tr = PanelManager.GetInstance().shopRoot.Find("CreateGoldPanel");
        if (tr == null)
        {
            GameObject go = PanelManager.GetInstance().Load("", "CreateGoldPanel", PanelManager.GetInstance().shopRoot);
            tr = go.transform;
            countText = tr.Find("Getting/Count").GetComponent<Text>();
            // UpdateCountText replaces this at once with "?" or "5", depending on the saved
            // WatchTimes count.
            countText.text = "2";
            UpdateCountText();
            tr.Find("Video").GetComponent<Button>().onClick.AddListener(delegate
            {
                ClickWatchVedio(2);
            });
            tr.Find("Video2").GetComponent<Button>().onClick.AddListener(delegate
            {
                ClickWatchVedio(3);
            });
            // Starts hidden; the cooldown check further down decides whether it appears.
            tr.Find("Video2").gameObject.SetActive(false);
            tr.Find("PJ").GetComponent<Button>().onClick.AddListener(delegate
            {
                UIDO.ToPJ();
                PlayerPrefs.SetInt("PJ", 6);
            });
            tr.Find("Panel/Close").GetComponent<Button>().onClick.AddListener(delegate
            {
                CloseGoldPanel();
            });
            tr.Find("Video/Text").GetComponent<Text>().text = Language.GetVedioRewardText();
            tr.Find("Video2/Text").GetComponent<Text>().text = Language.GetVedioRewardText3();
        }
        tr.gameObject.SetActive(true);
        // Scale goes back to zero before each opening tween, so the pop from 0 to 1 with an
        // OutBack overshoot plays every time, even after CloseGoldPanel shrank it.
        tr.localScale = Vector3.zero;
        tr.DOScale(1, 0.8f).SetEase(Ease.OutBack);
        UpdateExplainText();
        if (!tr.Find("Video2").gameObject.activeInHierarchy)
        {
            // Video2 appears while PJSwitch.switchOpen is set and either nothing was ever saved,
            // or more than 15 minutes have passed since the saved time. For example, after
            // watching at 10:00 it stays hidden on reopening at 10:10 and shows again at 10:16.
            if (string.IsNullOrEmpty(PlayerPrefs.GetString("WatchTime"))&&PJSwitch.switchOpen)
            {
                tr.Find("Video2").gameObject.SetActive(true);
            }else if (!string.IsNullOrEmpty(PlayerPrefs.GetString("WatchTime"))) {
                // DateTime.ToString writes the time and Convert.ToDateTime reads it back, and both
                // use the current culture.
                if (System.DateTime.Now > System.Convert.ToDateTime(PlayerPrefs.GetString("WatchTime")).AddMinutes(15)&&PJSwitch.switchOpen)
                {
                    tr.Find("Video2").gameObject.SetActive(true);
                }
            }
        }


    }

    public void ShowCreateGoldPanel()
    {
        ShowUnityADPanel();
    }

    static void ClickWatchVedio(int counts)
    {

        SoundsManager.PLaySound_Bubble();
        // With no ad ready, the click only plays the sound and stores nothing.
        if (!UnityAD.adReady)
        {
            return;
        }
        else
        {
            UnityAD.instance.ShowRewardedAd(counts);
            // Only the Video2 path (count 3) saves WatchTime and hides its button, which starts
            // the cooldown that ShowUnityADPanel checks.
            if (counts == 3) {
                tr.Find("Video2").gameObject.SetActive(false);
                PlayerPrefs.SetString("WatchTime", System.DateTime.Now.ToString());
               
            }
            UpdateCountText();
        }
    }
    static void CloseGoldPanel()
    {
        // The root and the panel are turned off only in the tween's completion callback, so the
        // 0.5 second shrink stays visible.
        tr.DOScale(0f, 0.5f).OnComplete(() =>
        {
            PanelManager.GetInstance().shopRoot.gameObject.SetActive(false);
            tr.gameObject.SetActive(false);
        }).SetEase(Ease.InBack);
        UIDO.UpdateGoldText();

        Debug.Log("close");
    }

    static void UpdateExplainText()
    {
        if (UnityAD.adReady)
        {
            tr.Find("Explain/Text").GetComponent<Text>().text = Language.GetEachTipsText();
        }
        else
        {
            tr.Find("Explain/Text").GetComponent<Text>().text = Language.ADNotReady();
        }

    }
    public static void UpdateCountText() {
        // countText is set only in ShowUnityADPanel, so this needs the panel to have been built
        // once.
        if (PlayerPrefs.GetInt("WatchTimes")>= 2)
        {
            countText.text = "?";
        }else
            countText.text = "5";
    }
}
