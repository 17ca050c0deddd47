/*
 * A counter puzzle. The left button subtracts 3 and the right adds 7, and each click spins its
 * button a quarter-turn. Reaching exactly 20 fades and destroys this box, shows open and hides
 * close.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class L3ClickBox : MonoBehaviour
{
    public Button btn_Left;
    public Button btn_Right;
    public static L3ClickBox instance;
    private int nowNum = 0;
    public Text showText;
    public GameObject open;
    public GameObject close;

    // Use this for initialization
    private void Start()
    {
        btn_Left.onClick.AddListener(() => {
            ClickToRotate(btn_Left, 90);
            ChangeText(-3);
        });
        btn_Right.onClick.AddListener(() => {
            ClickToRotate(btn_Right, -90);
            ChangeText(7);
        });
    }

    private void ClickToRotate(Button btn, float angle)
    {
        btn.interactable = false;
        btn.transform.DORotate(
            new Vector3(0, 0, btn.transform.rotation.eulerAngles.z + angle), 0.2f).OnComplete(() => {
                btn.interactable = true;
            });
    }

    private void ChangeText(int num)
    {
        nowNum += num;
        // Clamped to 0..99, so the count always shows as two digits.
        if (nowNum < 0)
        {
            nowNum = 0;
        }
        if (nowNum > 99)
        {
            nowNum = 99;
        }
        showText.text = nowNum.ToString("00");
        // Only an exact 20 solves it; e.g. five right clicks reach 35 and five left clicks then
        // bring it to 20.
        if (nowNum==20)
        {
            GetComponent<Image>().DOFade(0, 0.2f).OnComplete(() => Destroy(gameObject));
            open.gameObject.SetActive(true);
            close.gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {
        // When the box is destroyed after a solve, nowNum is 20 and L3Box20 is kept. Being
        // disabled at any other count removes L3Box20 from the page.
        if (nowNum!=20)
        {
            Destroy(PanelManager.pageRoot.Find("L3Box20").gameObject);

        }
    }
}
