using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
///  Pick up the tools when you could find something !
/// </summary>
public class PickUpTool : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Auto tu pick up
    /// </summary>
    public bool autoPickup;

    /// <summary>
    /// wait some seconds to auto pick up
    /// </summary>
    public float autoPickupTime = 0.5f;

    /// <summary>
    /// Can open which tool
    /// </summary>
    public string combineName = string.Empty;
    /// <summary>
    /// can use other that or can't
    /// </summary>
    public bool CanOpen = false;

    /// <summary>
    /// you sprite name
    /// </summary>
    public string SpriteName;

    /// <summary>
    /// which scene you change !
    /// </summary>
    public string SceneName;
    /// <summary>
    /// which tools is closed
    /// </summary>
    public string DestoryToolName;
    /// <summary>
    /// just the tool you need to new !
    /// </summary>
    public string Path;
    /// <summary>
    /// Needs before the step
    /// </summary>
    public List<string> Step_Need;
    /// <summary>
    /// add the steps to others situations
    /// </summary>
    public string Step_Add;
    /// <summary>
    /// Use all the tools as close!
    /// </summary>
    public bool CloseUsing;
    /// <summary>
    /// Use how many times can over
    /// </summary>
    public int UseTimes=1;
    /// <summary>
    /// close how many using tools
    /// </summary>
    public int closeUsingCount=-1;
    /// <summary>
    /// close the scene's UI
    /// </summary>
    public string closeSceneNamePath;
    /// <summary>
    /// the scene's UI path
    /// </summary>
    public string closeLoadPath;
    public GameObject close, open;
    /// <summary>
    /// Pick sprite
    /// </summary>
    public Sprite pickSpirte;
    /// <summary>
    /// has finished !
    /// </summary>
    private bool finish = false;

    void Start()
    {
        //if can autro pickup / no need click !
        if (autoPickup)
        {
            // Turning off raycasts stops a click during the wait from picking the item up twice.
            gameObject.GetComponent<Image>().raycastTarget = false;
            Invoke("PickUpThis", autoPickupTime);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        //When you click the  up event is active auto 
        PickUpThis();
    }
    /// <summary>
    ///  pick up tool
    /// </summary>
    void PickUpThis()
    {
        //if you haven't has step need you couldn't do it !
        if (finish || (Step_Need.Count > 0 && !Steps.CheckStep(Step_Need)))
            return;

        //Play pick sounds ~~
        SoundsManager.PlaySound_Pick();

        //can not ray it
        gameObject.GetComponent<Image>().raycastTarget = false;
        //you have got it ! && if you need to add some step
        if (!string.IsNullOrEmpty(Step_Add))
            Steps.AddStep(Step_Add);

        finish = true;
        transform.rotation = Quaternion.Euler(Vector3.zero);


        //一个物体
        if (transform.childCount == 0)
        {
            if (pickSpirte != null)
            {
                GetComponent<Image>().sprite = pickSpirte;
            }

            //小小移动-》变大-》再变小-》消失
            transform.DOMove(new Vector3(0, 0, transform.position.z), 0.3f);
            transform.DOScale(1.8f, 0.3f).OnComplete(() =>
            {
                transform.DOMove(Tools.bag.position, 0.2f);
                transform.DOScale(0, 0.2f);

                transform.GetComponent<Image>().DOFade(0, 0.6f).OnComplete(() =>
                {
                    if (CloseUsing)
                    {
                        if (closeUsingCount >= 0)
                        {
                            // closeUsingCount + 1 counts the using-bar background with the items;
                            // for example with a value of 2 the bar closes only when the parent
                            // still has 3 children.
                            if (transform.parent.childCount == closeUsingCount + 1)
                            {
                                PanelManager.UnLoadUsingTools();
                            }
                            else
                                Debug.Log(transform.parent.childCount);
                        }
                        else
                            PanelManager.UnLoadUsingTools();
                    }

                    CloseSceneLoad();


                    DestoryTool();

                    if (close != null)
                        Destroy(close);
                    if (open != null)
                        open.SetActive(true);

                    Destroy(this.gameObject);
                });
            });
        }
        //两个物体
        else if (transform.childCount == 1)
        {
            // With one child only the child flies to the bag; the parent is made clear so it can't
            // be seen.
            Transform _realTool = transform.GetChild(0);

            GetComponent<Image>().color = Color.clear;
            GetComponent<Image>().DOKill();

            _realTool.GetComponent<Image>().raycastTarget = false;

            if (pickSpirte != null)
            {
                _realTool.GetComponent<Image>().sprite = pickSpirte;
            }

            // The child is moved out before animating so the parent's state does not affect it.
            _realTool.SetParent(transform.parent);

            _realTool.DOMove(new Vector3(0, 0, transform.position.z), 0.3f);
            _realTool.DOScale(2.4f, 0.3f).OnComplete(() =>
            {
                _realTool.DOMove(Tools.bag.position, 0.3f);
                _realTool.DOScale(0, 0.3f);

                _realTool.GetComponent<Image>().DOFade(0, 0.8f).OnComplete(() =>
                {
                    // The faded child leaves the container again, so the counts below see the same
                    // children as in the one-object branch.
                    _realTool.SetParent(null);
                    if (CloseUsing)
                    {
                        if (closeUsingCount >= 0)
                        {
                            if (transform.parent.childCount == closeUsingCount + 1)
                            {
                                PanelManager.UnLoadUsingTools();

                            }
                        }
                        else
                            PanelManager.UnLoadUsingTools();
                    }

                    CloseSceneLoad();

                    DestoryTool();

                    if (close != null)
                    {
                        Debug.Log(close.name + "dddddddddddd");
                        Destroy(close);
                    }
                    if (open != null)
                        open.SetActive(true);

                    Destroy(_realTool.gameObject);
                    Destroy(this.gameObject);
                });
            });
        }
        //三个物体
        else
        {
            // Items with two or more children are destroyed at once with no animation.
            Destroy(this.gameObject);
        }

        //were you can open or use next
        if (!string.IsNullOrEmpty(SpriteName))
        {
            Debug.Log(name);
            Tools.InitTools(name, SpriteName, CanOpen, UseTimes, combineName);
        }
        else
        {
            Debug.Log(name);
            Tools.InitTools(name, name, CanOpen, UseTimes, combineName);
        }

        //If there have load other destory
        if (string.IsNullOrEmpty(SceneName))
            Debug.Log(name + " : SceneName is Empty !");
        else
        {
            if (string.IsNullOrEmpty(Path))
                Destroy(PanelManager.mainRoot.Find(SceneName + "/" + name).gameObject);
            else
                Destroy(PanelManager.mainRoot.Find(SceneName + "/" + Path).gameObject);
        }

        //save steps !
        if (CanOpen)
            Steps.AddStep(name);
    }


    void DestoryTool()
    {
        //is destory the tool after you success !
        if (!string.IsNullOrEmpty(DestoryToolName))
        {
            if (closeUsingCount >= 0)
            {
                if (transform.parent.childCount == closeUsingCount + 1)
                {

                    var destoryTool = Tools.ToolRoot.Find(DestoryToolName);
                    if (destoryTool != null)
                        Destroy(destoryTool.gameObject);
                }
            }
            else
            {
                var destoryTool = Tools.ToolRoot.Find(DestoryToolName);
                if (destoryTool != null)
                    Destroy(destoryTool.gameObject);
            }
        }
    }

    void CloseSceneLoad()
    {
        //close the scene load
        if (!string.IsNullOrEmpty(closeSceneNamePath))
        {
            if (closeUsingCount >= 0)
            {
                if (transform.parent.childCount == closeUsingCount + 1)
                {
                    var closeScene = PanelManager.mainRoot.Find(closeSceneNamePath + "/Loads/" + closeLoadPath);
                    if (closeScene != null)
                        Destroy(closeScene.gameObject);
                }
            }
            else
            {
                var closeScene = PanelManager.mainRoot.Find(closeSceneNamePath + "/Loads/" + closeLoadPath);
                if (closeScene != null)
                    Destroy(closeScene.gameObject);
            }
        }
    }

    void OnDisable()
    {
        // If the item is disabled or destroyed after pickup, the same cleanup runs again so a
        // stopped animation still removes the tool and scene load.
        if (finish)
        {
            DestoryTool();
            CloseSceneLoad();
        }


    }
}
