/*
 * Runs the in-level hint button. A click checks that the current page is unlocked and then opens a
 * paged panel of hint images and texts for GameStart.level. Images come from the Resources folder
 * Tips plus the level, named T0, T1 and so on. Texts come from ReadXml.tipsAll, keyed by level,
 * page plus one and system language. A page can be read when its own key (G, level, T, page) or
 * the level-wide key (G, level) holds 6. Otherwise the page costs 5 coins, and with too few coins
 * the tips shop opens instead.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Tips : MonoBehaviour {
    private GameObject tipsPanel;
    private GameObject panel;
    private GameObject btn_Last;//上一张图片
    private GameObject btn_Next;
    private GameObject btn_Close;
    private Image ima_Tips;
    private Text text_Tips;
    private Text text_TipsPage;
    private Transform tr;
    /// <summary>
    /// Zero-based page index. The shown page number and the XML page number are both this value
    /// plus one.
    /// </summary>
    private int activeTipsID = 0;
    /// <summary>
    /// Counted in Start from the sprites in the level's Tips folder, so each added image adds a
    /// page.
    /// </summary>
    private int totalPage;
    void Start() {
        GetComponent<Button>().onClick.AddListener(() => {
            ClickTheTipsButton();
        });

        // Runs in every Start, so page 0 of level 1 is free and never costs coins.
        PlayerPrefs.SetInt("G1T0", 6);
        totalPage = Resources.LoadAll<Sprite>("Tips" + GameStart.level).Length;
        Resources.UnloadUnusedAssets();
        
        Debug.Log("Tipspage" + totalPage);
    }

    public void ClickTheTipsButton() {
        SoundsManager.PLaySound_Bubble();
        // Opening the panel checks the current page again, so the first open may spend 5 coins
        // unless the page is already unlocked.
        if (CheckPermission(activeTipsID)) {
            ShowTipsPanel();
        }
        UIDO.UpdateGoldText();
    }
    //显示提示界面
    private void ShowTipsPanel() {
        // The panel and its button listeners are built on the first open only. Later opens reuse
        // the same objects.
        if (tipsPanel == null) {
            tipsPanel = PanelManager.GetInstance().Load(string.Empty, "TipsPanel", PanelManager.GetInstance().tipsRoot);
            btn_Last = tipsPanel.transform.Find("Last").gameObject;
            btn_Next = tipsPanel.transform.Find("Next").gameObject;
            btn_Close = tipsPanel.transform.Find("Close").gameObject;         
            ima_Tips = tipsPanel.transform.Find("TipsPic").GetComponent<Image>();
            text_Tips = tipsPanel.transform.Find("TipsText").GetComponent<Text>();
            text_TipsPage = tipsPanel.transform.Find("PageText").GetComponent<Text>();
            btn_Last.GetComponent<Button>().onClick.AddListener(() => {
                ClickLastTipsButton();
            });
            btn_Next.GetComponent<Button>().onClick.AddListener(() => {
                ClickNextTipsButton();
            });
            btn_Close.GetComponent<Button>().onClick.AddListener(() => {
                CloseTipsPanel();
            });
        }
        ShowAndHideNextLast();
        if (ima_Tips.sprite == null) {
            ima_Tips.sprite = Resources.Load<Sprite>("Tips" + GameStart.level + "/T" + activeTipsID);
        }

        if(text_Tips.text == string.Empty) {
            string key = new TipsInfo(GameStart.level, activeTipsID + 1, Application.systemLanguage).total;
            
            if (ReadXml.tipsAll.ContainsKey(key)) {
                text_Tips.text = ReadXml.tipsAll[key];
                
            }
            else
            {
                Debug.Log("not exist key");
            }
        }
        UpdateTipsContent();
        UIDO.UpdateGoldText();
        PanelManager.GetInstance().tipsRoot.gameObject.SetActive(true);
        // Starting from zero scale lets the OutBack ease grow the panel slightly past full size
        // before it settles at 1 over 0.6 s.
        tipsPanel.transform.localScale = Vector3.zero;
        tipsPanel.transform.DOScale(1, 0.6f).SetEase(Ease.OutBack);
    }
    //关闭提示界面
    private void CloseTipsPanel() {
        if (tipsPanel != null) {
            // The root is hidden only after the shrink ends. The panel object stays loaded for
            // reuse.
            tipsPanel.transform.DOScale(0, 0.4f).OnComplete(() => {
                PanelManager.GetInstance().tipsRoot.gameObject.SetActive(false);
            }).SetEase(Ease.InBack);
        }

    }

    private void ClickNextTipsButton() {
        // The index moves forward only if the next page is unlocked or paid for. When it is not,
        // CheckPermission has already closed the panel and opened the shop.
        if (CheckPermission(activeTipsID + 1)) {
            activeTipsID++;
            UpdateTipsContent();
        }

        ShowAndHideNextLast();

    }

    private void ClickLastTipsButton() {
        // There is no lower bound here. The Last button is hidden at index 0 by
        // ShowAndHideNextLast.
        activeTipsID--;
        UpdateTipsContent();
        ShowAndHideNextLast();
    }

    private void UpdateTipsContent() {
         ima_Tips.sprite = Resources.Load<Sprite>("Tips" + GameStart.level + "/T" + activeTipsID);
         
         // For example, level 2 at index 0 with English as the system language builds its key from
         // "2", "1" and the English label.
         string key = new TipsInfo(GameStart.level, activeTipsID +1, Application.systemLanguage).total;
         
         if (ReadXml.tipsAll.ContainsKey(key)) {
            text_Tips.text = ReadXml.tipsAll[key];
         }
         else
         {
             Debug.Log("not exist key");
             Debug.Log(key);
         }
        

        text_TipsPage.text = (activeTipsID + 1) + "/" + totalPage;
    }

    private void ShowAndHideNextLast() {
        if(activeTipsID == 0) {
            btn_Last.SetActive(false);
        }
        else {
            btn_Last.SetActive(true);
        }


        // With a single page, both buttons are hidden. With totalPage 0, no index equals -1, so
        // Next stays visible.
        if(activeTipsID == totalPage - 1) {
            btn_Next.SetActive(false);
        }
        else {
            btn_Next.SetActive(true);
        }
    }

    private bool CheckPermission(int id) {
        // For level 2 page 3 the per-page key is G2T3. The level-wide key G2 is set by
        // PurchaseProcess.PurchaseTips or PurchaseAllTips.
        if (PlayerPrefs.GetInt("G" + GameStart.level + "T" + id) == 6 || PlayerPrefs.GetInt("G" + GameStart.level) == 6) {
            return true;
        }
        //否则扣金币 五个金币
        if (PlayerPrefs.GetInt("Counts") >= 5) {
            // Coins are deducted and the page flag is set together, so a paid page opens free on
            // later visits.
            PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") - 5);
            PlayerPrefs.SetInt("G" + GameStart.level + "T" + id, 6);
            UIDO.UpdateGoldText();
            return true;
        }
        else {
            CloseTipsPanel();
            ShowBuyTipsPanel();
            return false;
        }
    }
    //添加购买提示内容
    private void BuyTips() {
        PurchaseProcess.BuyLevelTips(GameStart.level);
    }
    /// <summary>
    /// 加载购买提示的panel，只在没有提示过的时候加载第二次显示localactive为true
    /// </summary>
    /// 
    private void ShowBuyTipsPanel() {
        SoundsManager.PlaySound_OpenTool();
        PanelManager.GetInstance().shopRoot.gameObject.SetActive(true);
        tr = PanelManager.GetInstance().shopRoot.Find("TipsShop");
        // The shop panel is loaded and wired only when shopRoot has no TipsShop child. Later calls
        // just show it again, so the price text is appended only once.
        if (tr == null) {
            GameObject shopPanel = PanelManager.GetInstance().Load(string.Empty, "TipsShop", PanelManager.GetInstance().shopRoot);
            tr = shopPanel.transform;
            tr.Find("Panel/BuyLevelTips").GetComponent<Button>().onClick.AddListener(() => {
                BuyTips();
                PanelManager.GetInstance().shopRoot.gameObject.SetActive(false);
            });
            tr.Find("Panel/BuyAllTips").GetComponent<Button>().onClick.AddListener(() => {
                PurchaseProcess.BuyAllTips();
                PanelManager.GetInstance().shopRoot.gameObject.SetActive(false);

            });
            // The price lookup uses the level minus one, e.g. level 3 reads tipsIDs[2].
            tr.Find("Panel/BuyLevelTips/BuyLevelT").GetComponent<Text>().text += AndroidPurchase.instance.ShowPrice(AndroidPurchase.tipsIDs[GameStart.level - 1]);
            tr.Find("Panel/BuyAllTips/AllTipsT").GetComponent<Text>().text += AndroidPurchase.instance.ShowPrice(PurchaseProcess.AllTipsInGame);
        }
        tr.gameObject.SetActive(true);
        tr.localScale = Vector3.zero;
        tr.DOScale(1, 0.8f).SetEase(Ease.OutBack);
    }
}
