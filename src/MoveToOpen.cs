/*
 * Runs a swap puzzle. Each GameObject in moveTars is registered through ClickToMove.AddClickToMove
 * with its list index as a string, and its clicks come back to ClickATarget. A first click selects
 * and tints a target. A second click on another target within maxDistance tweens the two into each
 * other's positions and swaps their order labels, after which UpdateOrders rebuilds nowOrder from
 * the labels in moveTars list order. When the swap tween ends and nowOrder equals correctOrder,
 * FinishTrans checks stepsNeeds, adds stepsAdd, locks the pieces, and opens, hides or destroys the
 * listed objects and scene paths.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 点击两张图，移动到其位置
/// </summary>
public class MoveToOpen : MonoBehaviour
{
    /// <summary>
    /// 打开这张图ClickToMove的需求
    /// </summary>
    public List<string> stepsNeeds;
    /// <summary>
    /// 打开这张图ClickToMove的添加Steps
    /// </summary>
    public string stepsAdd;


    /// <summary>
    /// 正确的顺序
    /// </summary>
    public string correctOrder;
    /// <summary>
    /// 现在的ClickToMove的顺序序列
    /// </summary>
    [HideInInspector]
    public string nowOrder;
    /// <summary>
    /// 点击自己的位置交换的两个Click的GameObject们
    /// </summary>
    public List<GameObject> moveTars;
    /// <summary>
    /// 完成此次操作后需要Open的targets
    /// </summary>
    public List<GameObject> openTars;
    /// <summary>
    /// 关闭的targets
    /// </summary>
    public List<GameObject> closeTars;

    /// <summary>
    /// 完成此次操作后需要Open的场景
    /// </summary>
    public string sceneName;


    /// <summary>
    /// 在sceneName 上打开的targets路径(预设中的路径,如顺序排列：'店铺角落/的/target')
    /// </summary>
    public List<string> openPaths;
    /// <summary>
    /// 关闭sceneName 上的targets
    /// </summary>
    public List<string> closePaths;


    /// <summary>
    /// 现在选择并显示的target
    /// </summary>
    [HideInInspector]
    public Transform choosingTar;

    /// <summary>
    /// 点击两个target最大的距离
    /// </summary>
    public float maxDistance = 1000f;

    /// <summary>
    /// Tints: normalColor marks an unselected target, and choosingColor marks the one waiting for a
    /// partner.
    /// </summary>
    public Color normalColor = Color.white;
    public Color choosingColor = Color.red;

    /// <summary>
    /// 移动完成调用结束false
    /// </summary>
    private bool _on = true;
    /// <summary>
    /// 是否销毁当前ClickToMove和所有的MoveToopen脚本
    /// </summary>
    public bool isDestory = true;

    void Start()
    {
        for (int i = 0; i < moveTars.Count; i++)
        {
            //获得一个顺序，并调用ClickATarget(Transform tr)函数
            ClickToMove.AddClickToMove(moveTars[i], this, i.ToString());
        }
    }

    /// <summary>
    /// 在ClickToMove.cs处调用，得到可移动的Image们的Transform
    /// </summary>
    /// <param name="tr"></param>
    public void ClickATarget(Transform tr)
    {
        //正在动画中不可点击
        if (!_on)
        {
            return;
        }

        // The first click only selects; no swap happens until a second, different target is
        // clicked.
        if (choosingTar == null)
        {
            choosingTar = tr;
            tr.GetComponent<Image>().color = choosingColor;
        }
        else if (choosingTar == tr)
        {
            // Clicking the selected target again cancels the selection.
            choosingTar = null;
            tr.GetComponent<Image>().color = normalColor;
        }
        else 
        {
            //two target the disntance is bigger than maxdistance ,return

            if (Vector3.Distance(tr.position, choosingTar.position) > maxDistance)
            {
                Debug.Log(Vector3.Distance(tr.position, choosingTar.position) + " > maxDistance");
                // When the targets are too far apart nothing moves and the first target stays
                // selected, so the player can pick a nearer partner.
                return;
            }

            // Blocks further clicks until the swap tween of tr completes; both tweens run 0.6
            // seconds.
            _on = false;
            // Both positions are read before either tween starts, so each target heads to where
            // the other stood.
            Vector3 aPos = tr.position;
            Vector3 bPos = choosingTar.position;


            tr.DOMove(bPos, 0.6f).OnComplete(() => {
                _on = true;

                // UpdateOrders has already rebuilt nowOrder at the end of this call, long before
                // the 0.6 second tween finishes, so this compares the order after the swap.
                if (correctOrder == nowOrder)
                {
                    FinishTrans();
                }
            });

            choosingTar.DOMove(aPos, 0.6f);

            // Example: with labels "0","1","2" on three targets, swapping the first and third
            // gives labels "2","1","0", and UpdateOrders then yields nowOrder "210".
            ChangeOrder(choosingTar, tr);

            choosingTar.GetComponent<Image>().color = normalColor;
            choosingTar = null;
        }

        // Also runs after a select or a cancel, where nowOrder comes out unchanged.
        UpdateOrders();
    }

    /// <summary>
    /// 将两个ClickToMove顺序交换
    /// </summary>
    /// <param name="t"></param>
    /// <param name="t2"></param>
    private void ChangeOrder(Transform t, Transform t2)
    {
        var order = t.GetComponent<ClickToMove>().order;
        t.GetComponent<ClickToMove>().order = t2.GetComponent<ClickToMove>().order;
        t2.GetComponent<ClickToMove>().order= order;


        SoundsManager.PlaySound_Key();
    }

    /// <summary>
    /// 更新当前targets顺序
    /// </summary>
    private void UpdateOrders()
    {
        nowOrder = string.Empty;

        foreach (var i in moveTars)
        {
            nowOrder += i.GetComponent<ClickToMove>().order;
        }

        Debug.Log(nowOrder);
    }

    /// <summary>
    /// 顺序完成
    /// </summary>
    private void FinishTrans()
    {
        // The sound plays even if the step check below stops the rest.
        SoundsManager.PlaySound_OpenDoor();

        //完成顺序后，判定需求，决定是否继续open
        if (stepsNeeds.Count > 0 && Steps.CheckStep(stepsNeeds) == false)
        {
            // Returning here leaves _on true and raycasts on, so the pieces stay swappable.
            return;
        }

        //关闭不可点击
        for (int i = 0; i < moveTars.Count; i++)
        {
            // Turns off raycasts so the solved pieces no longer receive clicks.
            moveTars[i].GetComponent<Image>().raycastTarget = false;
        }

        //添加需要步骤
        if (string.IsNullOrEmpty(stepsAdd) == false)
        {
            Steps.AddStep(stepsAdd);
        }

        //所有该显示的
        if (openTars.Count > 0)
        {
            foreach (var i in openTars)
            {
                i.SetActive(true);
            }
        }

        if (closeTars.Count > 0)
        {
            foreach (var i in closeTars)
            {
                if (isDestory)
                {
                    // isDestory decides between destroying and only hiding, for closeTars and
                    // closePaths alike.
                    Destroy(i);
                }
                else
                {
                    i.SetActive(false);
                }

            }
        }

        //场景的隐藏与显示
        if (string.IsNullOrEmpty(sceneName) == false)
        {
            if (openPaths.Count > 0)
            {
                foreach (var path in openPaths)
                {
                    // Paths are resolved as mainRoot/sceneName/path, and the Find result is used
                    // directly, so each listed path must exist there.
                    PanelManager.mainRoot.Find(sceneName + "/" + path).gameObject.SetActive(true);
                }
            }

            if (closePaths.Count > 0)
            {
                foreach (var path in closePaths)
                {
                    if (isDestory == false)
                    {
                        PanelManager.mainRoot.Find(sceneName + "/" + path).gameObject.SetActive(false);
                    }
                    else
                    {
                        Destroy(PanelManager.mainRoot.Find(sceneName + "/" + path).gameObject);
                    }
                }
            }
        }

        // Set last so that, after success, ClickATarget ignores every later click.
        _on = false;
    }
}
