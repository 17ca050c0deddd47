/*
 * Runs a dial-style code entry. Two buttons rotate tr by plus or minus rotateAngle and, when the
 * 0.2 s tween ends, feed "1" or "2" into InputAKey, which builds nowKey against the base class's
 * CorrectText. After every key, CheckKeys resets the dial when the entry is empty and waits while
 * it differs from CorrectText. On a match it checks the required steps, records Steps_Add, locks
 * both buttons and applies the open, close and destroy targets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class L1InputClock : InputDoor
{
    public Transform tr;
    public Button btn1;
    public Button btn2;
    private string nowKey = string.Empty;
    public float rotateAngle = 90;

    void Start()
    {
        btn1.onClick.AddListener(()=> {
            // The button stays disabled until its rotation tween finishes, so each click feeds
            // exactly one key and rotations cannot stack.
            btn1.interactable = false;
            // The target angle is taken from tr's current z angle at click time, so repeated turns
            // accumulate.
            tr.DORotate(new Vector3(0, 0, tr.rotation.eulerAngles.z + rotateAngle), 0.2f).OnComplete(()=> {
                btn1.interactable = true;
                InputAKey("1");
            });


        });
        btn2.onClick.AddListener(() => {
            btn2.interactable = false;
            tr.DORotate(new Vector3(0, 0, tr.rotation.eulerAngles.z - rotateAngle), 0.2f).OnComplete(() => {
                btn2.interactable = true;
                InputAKey("2");
            });

        });



        if (ShowNowText!=null)
        {
            ShowNowText.text = nowKey;
        }

        // A non-positive MaxInputLength falls back to the length of CorrectText; e.g. 0 with a
        // four-character code gives 4.
        if (MaxInputLength <= 0)
        {
            MaxInputLength = CorrectText.Length;
        }

        for (int i = 0; i < Keys.Count; i++)
        {
            if (i>=InputText.Count)
            {
                Debug.Log("InputText.Count Out Of Rang!!!!!");
                return;
            }

            // With rawColor set, normalColor ends up as the colour of the last key reached. The
            // loop stops at the first index that has no InputText entry.
            if (rawColor)
            {
                normalColor = Keys[i].GetComponent<Image>().color;
            }

        }
    }
    public override void InputAKey(string str)
    {

        // Without ordered checking, keys simply accumulate. A key that pushes the length past
        // MaxInputLength clears the whole entry, itself included, and resets the dial to zero
        // rotation.
        if (!MustCorrectOrder)
        {
            nowKey += str;
            if (nowKey.Length > MaxInputLength)
            {
                nowKey = string.Empty;
                Debug.Log("empty");
                tr.rotation= Quaternion.Euler(Vector3.zero);
            }
        }
        else if (str!=CorrectText.Substring(nowKey.Length, 1))
        {
            // In ordered mode, a key that isn't the next character of CorrectText clears the entry
            // and resets the dial, but it starts a new attempt if it equals the first character.
            // E.g. code "1122", entry "11", key "1": the entry resets and then becomes "1".
            nowKey = string.Empty;
            tr.rotation = Quaternion.Euler(Vector3.zero);
            Debug.Log("empty");
            if (str == CorrectText.Substring(0,1))
            {
                nowKey = CorrectText.Substring(0, 1);
            }
            
        }
        else
        {
            nowKey += str;
        }
        
        if (ShowNowText != null)
        {
            ShowNowText.text = nowKey;
        }
        // Checking after every key makes a completed code trigger at once and lets an emptied
        // entry reset the dial.
        CheckKeys();
        SoundsManager.PlaySound_Key();

    }

    public void CheckKeys()
    {
        if (nowKey==string.Empty)
        {
            Debug.Log(nowKey.Length);
            tr.rotation = Quaternion.Euler(Vector3.zero);
            return;
        }
        if (CorrectText != nowKey)
        {
            Debug.Log(nowKey + " :  " + CorrectText);
            return;
        }
        if (Steps_Need.Count>0)
        {
            // With required steps missing, even a correct code is discarded: the entry and the
            // display clear and nothing opens.
            if (!Steps.CheckStep(Steps_Need))
            {
                nowKey = string.Empty;
                if (ShowNowText != null)
                {
                    ShowNowText.text = nowKey;
                }
                return;
            }
        }
        if (!string.IsNullOrEmpty(Steps_Add))
        {
            Steps.AddStep(Steps_Add);
        }
        // Both buttons stay disabled after a correct code, so the dial accepts no further input.
        btn1.interactable = false;
        btn2.interactable = false;
        if (!String.IsNullOrEmpty(SceneName))
        {
            // Scene paths in OpenTarsInScene open only once L1FullWarter is recorded
            // (L1Stone2_FullWarter adds it). CloseTarsInScene applies either way, and IsDestory
            // chooses destroying over deactivating.
            if (Steps.CheckStep(new List<string>() { "L1FullWarter" }))
            {
                if (OpenTarsInScene.Count>0)
                {
                    foreach (var path in OpenTarsInScene)
                    {
                        PanelManager.mainRoot.Find(SceneName).Find(path).gameObject.SetActive(true);
                    }
                }
            }
            if (CloseTarsInScene.Count>0)
            {
                foreach (var path in CloseTarsInScene)
                {
                    if (IsDestory)
                    {
                        Destroy(PanelManager.mainRoot.Find(SceneName).Find(path).gameObject);
                    }
                    else
                    {
                        PanelManager.mainRoot.Find(SceneName).Find(path).gameObject.SetActive(false);
                    }

                }
            }

        }
        if (OpenTars.Count>0)
        {
            foreach (var openTar in OpenTars)
            {
                openTar.SetActive(true);
            }
        }
        if (CloseTars.Count > 0)
        {
            foreach (var closeTar in CloseTars)
            {
                if (IsDestory)
                {
                    Destroy(closeTar);
                }
                else
                {
                    closeTar.SetActive(false);
                }

            }
        }

        if (!string.IsNullOrEmpty(destoryToolName))
        {
            Destroy(Tools.ToolRoot.Find(destoryToolName).gameObject);
        }
        Debug.Log("Correct!");
    }
}
