using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NumKeyDoor : MonoBehaviour
{
    /// <summary>
    /// the childs
    /// </summary>
    public GameObject[] Keys;
    /// <summary>
    /// not numbers but words
    /// </summary>
    public bool NotNums = false;
    /// <summary>
    /// the right key
    /// </summary>
    public string CorrectKey = string.Empty;
    /// <summary>
    /// add the step to others situations
    /// </summary>
    public string Step_Add = string.Empty;
    /// <summary>
    /// just some Steps and can do it !
    /// </summary>
    public List<string> Step_Need;
    /// <summary>
    /// if not numbers but words !
    /// </summary>
    public List<string> ChangeText;
    /// <summary>
    /// which scene will load next
    /// </summary>
    public string SceneName = string.Empty;
    /// <summary>
    /// Aim to open
    /// </summary>
    public List<GameObject> OpenTargets;
    /// <summary>
    /// Aim to close
    /// </summary>
    public List<GameObject> CloseTargets;
    /// <summary>
    /// destory the close's things
    /// </summary>
    public bool IsDestory = true;
    /// <summary>
    /// paths you want to destory or close !
    /// </summary>
    public List<string> Paths_Close;
    /// <summary>
    /// paths you want to open !
    /// </summary>
    public List<string> Paths_Open;
    /// <summary>
    /// destoryTool is the target you want to destory when success !
    /// </summary>
    public string destoryTool = string.Empty;
    /// <summary>
    /// Now Key ! do yourself not checkout 
    /// </summary>
    private string NowKey = string.Empty;

    void Start()
    {
        // Null slots are skipped here, but UpdateNowKey reads every slot without a check.
        foreach (var i in Keys)
        {
            if (i == null)
                continue;
            //add need numbers or words
            if (!NotNums)
                ClickToChangeNum.AddClickToChangeNum(i, this);
            else
                ClickToChangeText.AddClickToChangeText(i, this, ChangeText);
        }

    }

    /// <summary>
    /// update the key now keys
    /// </summary>
    public void UpdateNowKey()
    {
        SoundsManager.PlaySound_Key();

        NowKey = string.Empty;

        // The key is the Text of every slot joined in array order, so CorrectKey has to match that
        // order and its text exactly.
        for (int i = 0; i < Keys.Length; i++)
            NowKey += Keys[i].GetComponent<Text>().text;

        //when find it the Correct Value
        if (NowKey == CorrectKey)
        {
            // The door sound plays as soon as the key matches, even when the step check below then
            // stops the open.
            SoundsManager.PlaySound_OpenDoor();

            //if you need other thing!
            if (Step_Need.Count > 0 && !Steps.CheckStep(Step_Need))
                return;
            //is destory the tool after you success !
            if (!string.IsNullOrEmpty(destoryTool))
            {
                var destory = Tools.ToolRoot.Find(destoryTool);
                if (destory != null)
                    Destroy(destory.gameObject);
            }

            if (!string.IsNullOrEmpty(Step_Add))
                Steps.AddStep(Step_Add);

            //Show and hide the things
            ShowAndHide.ShowHide(SceneName, Paths_Close, Paths_Open, OpenTargets, CloseTargets, IsDestory);

            //not ray it
            for (int i = 0; i < Keys.Length; i++)
                Keys[i].GetComponent<Text>().raycastTarget = false;
        }

    }
}
