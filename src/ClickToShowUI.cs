/*
 * Side menu that slides in and out. Each click on this object rotates its Gear child and moves the
 * Mask/Things group over 0.6 s, between its starting x and the x of the Mask/P marker. Start wires
 * the menu's buttons: one calls PurchaseProcess.BuyAD, one returns to the menu and one opens the
 * gold panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;

public class ClickToShowUI : MonoBehaviour,IPointerClickHandler {
    //UI中需要显示的物体
    private Transform ts;
    private Transform pHide;
    private Vector3 pShow;
     bool show = true;

    // Use this for initialization
    void Start () {
        ts = transform.Find("Mask/Things");
        pHide = transform.Find("Mask/P");
        // The starting world position of Things counts as the shown position, so the menu begins
        // open, which matches show = true.
        pShow = ts.transform.position;


        transform.Find("Mask/Things/ADS").GetComponent<Button>().onClick.AddListener(() =>
        {
            PurchaseProcess.BuyAD();
            SoundsManager.PLaySound_Bubble();
        });

        transform.Find("Mask/Things/Menu").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            GetComponent<UIDO>().BackToMenu();
            SoundsManager.PLaySound_Bubble();
        });

        

        Transform shopButton = transform.Find("Mask/Things/ShopButton/ShopButton");
        // GetCreateGold is added before the click listener that looks it up on the same object.
        shopButton.gameObject.AddComponent<GetCreateGold>();

        shopButton.GetComponent<Button>().onClick.AddListener(() =>
        {
            shopButton.GetComponent<GetCreateGold>().ShowCreateGoldPanel();
        });
    }
	
    public void ShowUI()
    {
        // Raycasts on this object's Image stay off until the slide ends, so a click during the
        // slide cannot start the opposite tween.
        GetComponent<Image>().raycastTarget = false;
      
        ts.DOMoveX(pShow.x, 0.6f).OnComplete(() => { GetComponent<Image>().raycastTarget = true; }).SetEase(Ease.OutBack);
        // show changes when the slide starts, so the next click always reverses the latest
        // direction.
        show = true;
    }

    public void HideUI()
    {
        GetComponent<Image>().raycastTarget = false;
        ts.DOMoveX(pHide.position.x, 0.6f).OnComplete(() => { GetComponent<Image>().raycastTarget = true; }).SetEase(Ease.InBack);
        show = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (show)
        {
            transform.FindChild("Gear").DORotate(new Vector3(0, 0, 180), 0.6f).SetEase(Ease.InBack);
            HideUI();
        }
        else
        {
            transform.FindChild("Gear").DORotate(new Vector3(0, 0, 0), 0.6f).SetEase(Ease.OutBack);
            ShowUI();
        }
        SoundsManager.PlaySound_Key();
    }
}
