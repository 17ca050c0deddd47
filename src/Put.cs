/*
 * Handles a click on a puzzle spot. The click is rejected unless the required steps are done and,
 * when UsingName is set, that tool is in hand. An accepted click records Step_Add, shows or
 * destroys objects under the named scene and uses up the tool, then runs a two-stage fade.
 * FirstFade fades ShowTars in and HideTars out, and the first ShowTar fade to end calls FinalFade,
 * which the hasWork flag lets run once. The final in-scene open and close paths are applied at
 * once, without waiting for any fade.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class Put : MonoBehaviour,IPointerClickHandler {
    //需要的步骤
    public List<string> Step_Need;
    //需要的工具名字
    public string UsingName;
    //添加的步骤
    public string Step_Add;
    //展示的物品
    public List<GameObject> ShowTars;
    //最后打开的物品
    public List<GameObject> FinalShowTars;
    //最后隐藏的物品
    public List<GameObject>FinalHideTars;
    //隐藏的物品
    public List<GameObject> HideTars;
    //场景名字
    public string SceneName = string.Empty;
    //销毁的工具
    public string DestoryToolName=string.Empty;
    //展示的时间
    public float ShowTime = 1f;
    //是否销毁原始图案
    public bool WillDisappear;
    //只能使用一次
    public bool onlyOnce = true;
    //是否销毁自身
    public bool destory = true;
    //在当前场景中需要打开的物体
    public string FinalOpenInScenePath;
    //在当前场景中需要关闭的物体
    public string FinalCloseInScenePath;
    /// <summary>
    /// Paths under SceneName: on an accepted click ShowPaths are activated and HidePaths are
    /// destroyed; both lists are ignored when SceneName is empty.
    /// </summary>
    public List<string> ShowPaths;
    public List<string> HidePaths;
    /// <summary>
    /// Set by the first FinalFade call, so the final stage runs once even when several ShowTars
    /// finish fading.
    /// </summary>
    private bool hasWork = false;
    //collect and use
    public void OnPointerClick(PointerEventData eventData)
    {
        // The sound plays before any check, so rejected clicks are heard too.
        SoundsManager.PlaySound_PutOrDoor();
        if (Step_Need.Count > 0 && !Steps.CheckStep(Step_Need))
        {
            Debug.Log("Step not finish");
            return;
        }
        if (!string.IsNullOrEmpty(UsingName))
        {
            if (Tools.GetUsingName() != UsingName)
            {
                Debug.Log("Usingtool wrong : " + UsingName + " : " + Tools.GetUsingName());
                return;
            }
        }
        if (onlyOnce )
        {
            // With onlyOnce this object's own Image stops taking raycasts, so the spot can't be
            // clicked again; this needs an Image component on the object.
            GetComponent<Image>().raycastTarget = false;
        }
        if (!string.IsNullOrEmpty(Step_Add))
        {
            Steps.AddStep(Step_Add);
        }
        if (!string.IsNullOrEmpty(SceneName))
        {
            if (ShowPaths.Count > 0)
            {
                foreach (string item in ShowPaths)
                {
                    // The lookup joins SceneName, a slash and the path under
                    // PanelManager.mainRoot; for example, scene "Room" and item "Door/Open" find
                    // "Room/Door/Open".
                    Transform findSceneTrans = PanelManager.mainRoot.Find(SceneName + "/" + item);
                    findSceneTrans.gameObject.SetActive(true);
                }
            }
            if (HidePaths.Count > 0)
            {
                foreach (string item in HidePaths)
                {
                    Destroy(PanelManager.mainRoot.Find(SceneName + "/" + item).gameObject);
                }
            }
        }
        if (!string.IsNullOrEmpty(UsingName))
        {
            // Runs only when a tool name was required, so only the held tool that just matched
            // loses a use.
            Tools.usingTool.GetComponent<ClickOnTools>().DecreaseUseTims();
        }
        if (!string.IsNullOrEmpty(DestoryToolName))
        {
            Destroy(Tools.ToolRoot.Find(DestoryToolName).gameObject);
        }
        // Starts the fades; everything after this runs in the same frame, before any fade ends.
        FirstFade();
        if (!string.IsNullOrEmpty(FinalOpenInScenePath))
        {
            // These final paths are full paths under mainRoot, not prefixed by SceneName, and a
            // missing object is skipped.
            Transform path = PanelManager.mainRoot.FindChild(FinalOpenInScenePath);
            if (path !=null)
            {
                path.gameObject.SetActive(true);
            }
        }
        if (!string.IsNullOrEmpty(FinalCloseInScenePath))
        {
            Transform path = PanelManager.mainRoot.FindChild(FinalCloseInScenePath);
            if (path !=null)
            {
                Destroy(path.gameObject);
            }
        }
    }

    //第一阶段的动画
    void FirstFade()
    {
        // Every ShowTar is activated and faded to full alpha over ShowTime; a ShowTar without an
        // Image is only activated and never leads to FinalFade.
        if (ShowTars.Count > 0)
        {
            foreach (GameObject tar in ShowTars)
            {
                tar.gameObject.SetActive(true);
                Image imaShow = tar.GetComponent<Image>();
                if (imaShow!=null)
                {
                    // A raycastable image can't be clicked during its fade and becomes clickable
                    // again when the tween ends; OnKill runs at that point because finished
                    // DOTween tweens are killed by default.
                    if (imaShow.raycastTarget)
                    {
                        imaShow.raycastTarget = false;
                        imaShow.DOFade(1f, ShowTime).OnKill(()=> {
                            imaShow.raycastTarget = true;
                            // Only the first call does any work, so with three ShowTars the final
                            // stage starts when the first of them finishes.
                            FinalFade();
                            // With WillDisappear the shown image fades back to zero over another
                            // ShowTime, and its object is then destroyed.
                            if (WillDisappear)
                            {
                                imaShow.DOFade(0f, ShowTime).OnKill(() =>
                                {
                                    Destroy(imaShow.gameObject);
                                });
                            }
                        });
                    }
                    else
                    {
                        imaShow.DOFade(1f, ShowTime).OnKill(()=> {
                            if (WillDisappear)
                            {
                                imaShow.DOFade(0f, ShowTime).OnKill(() =>
                                {
                                    Destroy(imaShow.gameObject);
                                });
                            }
                            FinalFade();
                        });
                    }
                }
            }
        }
        // HideTars are faded out. They are destroyed here only when there is no final stage;
        // otherwise FinalFade's callbacks destroy them later.
        if (HideTars.Count > 0)
        {
            foreach (GameObject hideTar in HideTars)
            {
                Image imaHide = hideTar.GetComponent<Image>();
                if (imaHide != null)
                {
                    imaHide.DOFade(0f, ShowTime).OnKill(() => {
                        if (FinalShowTars.Count<=0 && FinalHideTars.Count <= 0)
                        {
                            Destroy(hideTar); }
                    });
                }
                else
                {
                    if (FinalShowTars.Count <= 0 && FinalHideTars.Count <= 0)
                    {
                        Destroy(hideTar);
                    }
                }

            }
        }
    }


    //最后阶段的动画
    void FinalFade()
    {
        if (!hasWork)
        {
            hasWork = true;
            if (FinalShowTars.Count > 0)
            {
                foreach (GameObject tar in FinalShowTars)
                {
                    tar.gameObject.SetActive(true);
                    Image imaShow = tar.GetComponent<Image>();
                    if (imaShow != null)
                    {
                        // As in FirstFade, a raycastable target is blocked during its fade; when
                        // the fade ends, all HideTars are destroyed.
                        if (imaShow.raycastTarget)
                        {
                            imaShow.raycastTarget = false;
                            imaShow.DOFade(1f, ShowTime).OnKill(() => {
                                imaShow.raycastTarget = true;
                                if (HideTars.Count > 0)
                                {
                                    Debug.Log("h");
                                    foreach (GameObject item in HideTars)
                                    {
                                        Destroy(item);
                                    }
                                }
                            });
                        }
                        else
                        {
                            imaShow.DOFade(1f, ShowTime);
                        }
                    }
                }
            }
            if (FinalHideTars.Count > 0)
            {
                foreach (GameObject tar in FinalHideTars)
                {
                    // FinalHideTars fade out and are destroyed when done; if there are no
                    // FinalShowTars, this callback also destroys the HideTars kept by FirstFade. A
                    // FinalHideTar without an Image is destroyed at once.
                    Image imaShow = tar.GetComponent<Image>();
                    if (imaShow!=null)
                    {
                        imaShow.DOFade(0f, ShowTime).OnKill(()=> { if (HideTars.Count > 0 && FinalShowTars.Count<=0)
                        {
                            foreach (GameObject item in HideTars)
                            {
                                Destroy(item);
                            }
                        }
                            Destroy(imaShow.gameObject);
                        });
                    }
                    else
                    {
                        Destroy(tar.gameObject);
                    }
                }
            }
        }
    }
}
