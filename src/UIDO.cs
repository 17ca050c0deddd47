/*
 * Holds the handlers that UI buttons call: closing panels, opening store links, returning to
 * menus, revealing panels with a scale tween, and resetting progress. It also keeps a static
 * registry of coin labels. All of them are refreshed together from the Counts preference whenever
 * a label registers or UpdateGoldText is called.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class UIDO : MonoBehaviour {



    /// <summary>
    /// Static, so it outlives scenes; destroyed labels are dropped when a new one is added.
    /// </summary>
    public static List<Text> GoldTextAll=new List<Text>();
    public static string pjAddress = "itms-apps://store.example/review?id=1000000000";
    public static string moreGameAddress= "https://store.example/developer/id1000000000";
    private void Start()
    {
        // Only objects named CountText register as coin labels.
        if (this.name=="CountText")
        {
            AddGoldText(transform);
        }
        
    }
    public void CloseTips()
    {
        
        PanelManager.GetInstance().tipsRoot.gameObject.SetActive(false);
    }
    public void CloseUsing()
    {
        CloseUse();
       
    }
    /// <summary>
    /// Clears the tool selection in three steps: unload the in-use tools, grey every tool entry,
    /// then drop the selected reference.
    /// </summary>
    public static void CloseUse()
    {
        PanelManager.UnLoadUsingTools();
        Tools.CleanToolsColor();
        Tools.usingTool = null;
    }

    public void MoreGame()
    {
        ToMoreGame();
    }
    public static void ToMoreGame()
    {
        Application.OpenURL(moreGameAddress);
    }

    public static void ToPJ()
    {
        
        Debug.Log("pj");
        Application.OpenURL(pjAddress);
    }
    public void PJ()
    {
        ToPJ();
    }

    public void BackToMain()
    {
        // Hides this object only when it is the manager's own back button; the scene unload and
        // the sound run either way.
        if (transform.gameObject== PanelManager.GetInstance().BackToMain)
        {
            gameObject.SetActive(false);
        }
        PanelManager.UnLoadScenes();
        SoundsManager.PlaySound_Back();
    }
    public void CloseMyself()
    {
        Destroy(gameObject);
    }
    //添加所有的金币text
    public static void AddGoldText(Transform t)
    {
        GoldTextAll.RemoveAll(text => text == null);
        GoldTextAll.Add(t.GetComponent<Text>());
        UpdateGoldText();
    }
    //更新所有的text
    public static void UpdateGoldText()
    {

        foreach (Text t in GoldTextAll)
        {
            //不知为什么要这么多个判断 有的已经销毁还在 src null
            if (t.IsDestroyed() || t == null)
            {
                continue;
            }
            // An unset Counts reads as 0, so the label shows X0.
            t.text="X"+ PlayerPrefs.GetInt("Counts");
        }
    }


    public void BackToMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void ShowByScale(GameObject go)
    {
        SoundsManager.PlaySound_OpenTool();
        go.SetActive(true);
        // With children, each child grows from zero to full size over 0.6s while the object's own
        // scale is left as it is. Without children, the object itself grows.
        if (go.transform.childCount > 0)
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Transform child = go.transform.GetChild(i);
                child.localScale = Vector3.zero;
                child.DOScale(1, .6f).SetEase(Ease.OutBack);
            }
        }
        else
        {
            go.transform.localScale = Vector3.zero;
            go.transform.DOScale(1, .6f).SetEase(Ease.OutBack);
        }
        
    }

    public void CloseParent(int parent)
    {
        SoundsManager.PLaySound_Bubble();
        // parent counts how many levels up to hide, with 0 being this object. Values outside 0 to
        // 4 only play the sound.
        switch (parent)
        {
            case 0:
                transform.gameObject.SetActive(false);
                break;
            case 1:
                transform.parent.gameObject.SetActive(false);
                break;
            case 2:
                transform.parent.parent.gameObject.SetActive(false);
                break;
            case 3:
                transform.parent.parent.parent.gameObject.SetActive(false);
                break;
            case 4:
                transform.parent.parent.parent.parent.gameObject.SetActive(false);
                break;
        }
    }

   
    //清除现在的所有进度
    public void ClearData()
    {
        // Progress restarts at level 1, then the step data is cleared and scene 0 reloads.
        PlayerPrefs.SetInt("Level",1);
        Steps.ClearData();
        BackToMenu();
    }
}
