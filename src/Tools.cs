/*
 * Builds and manages a slide-out tool panel. Start caches the static content root and bag button
 * and wires the show and hide buttons. InitTools fills that root with tool entries from Resources,
 * and the static helpers reset highlight colours and report the selected tool. The statics are set
 * only in Start, so InitTools and CleanToolsColor need it to have run first.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Tools : MonoBehaviour {
    //单例模式
    public static Tools instance; 
    //工具存放的父集
    public static Transform ToolRoot;

    //记录未使用时颜色为settting255 
    public static Color32 unUsingColor = new Color32(135, 135, 135, 135);

    //控制机械｜手动模式
    public static int machineInstall;

    //被选中的工具
    public static Transform usingTool=null;
    //背包
    public static Transform bag;
    public Transform rightTool;
    public Transform hide;
    private int useTimes;
	// Use this for initialization
	void Start () {
        instance = transform.GetComponent<Tools>();
        ToolRoot = transform.Find("Viewport/Content");
        bag = GameObject.Find("/Canvas/Panel/Bag").transform;
        bag.GetComponent<Button>().onClick.AddListener(ShowToolPanel);

        hide.GetComponent<Button>().onClick.AddListener(HideToolPane);
    }
    public void ShowToolPanel()
    {
       
            rightTool.DOScaleX(1, .6f).SetEase(Ease.OutElastic);
    }
    public void HideToolPane()
    {
        rightTool.DOScaleX(0, .4f).SetEase(Ease.InCubic);
    }

    /// <summary>
    /// Each entry is a Resources prefab placed under ToolRoot. Child 0 gets the sprite, b marks the
    /// entry as openable, and every entry starts in the unused grey.
    /// </summary>
    public static void InitTools(string name,string spriteName,bool b,int times,string combineName)
    {
        GameObject go = Instantiate(Resources.Load("Tools/Tool") as GameObject, ToolRoot,false);
        go.name = name;
        go.transform.GetChild(0).GetComponent<Image>().sprite= Resources.Load<Sprite>("Tools/" + spriteName);
        if (b)
        {
            go.tag = "CanOpen";
        }
        go.GetComponent<Image>().color = unUsingColor;
        go.GetComponent<ClickOnTools>().SetUseTimes(times);
        go.GetComponent<ClickOnTools>().combineName = combineName;
    }
    public static void CleanToolsColor()
    {
        for (int i=0;i<ToolRoot.childCount;i++)
        {
            ToolRoot.GetChild(i).GetComponent<Image>().color = unUsingColor;
        }
    }
    

    /// <summary>
    /// Returns an empty string rather than null when nothing is selected.
    /// </summary>
    public static string GetUsingName()
    {
        if (usingTool == null)
        {
            return string.Empty;
        }
        return usingTool.name;
    }
}
