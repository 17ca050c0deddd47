/*
 * Combines several tools on one spot, one tool per click. A click whose held tool matches an entry
 * in usingToolNames opens and removes the objects of that entry. When enough matches are reached,
 * the final stage adds the step, applies the final objects and destroys this object. remainTimes
 * counts the matches left, and index marks where the search starts.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
public class UsingToolCombine : MonoBehaviour,IPointerClickHandler {
    public float fadeTime = 0.6f;
    public List<string> usingToolNames;
    public string step_Add;
    public List<GameObject> openTars;
    public List<GameObject> closeTars;
    public List<GameObject> finalOpenTars;
    public List<GameObject> finalCloseTars;
    public string sceneName;
    public List<string> openTarsPaths;
    public List<string> closeTarsPaths;
    public List<string> finalOpenTarsPaths;
    public List<string> finalCloseTarsPaths;
    public bool SameTool = false;
    public bool NotFade;
    private int remainTimes = 0;
    private int index = 0;


    private void Start()
    {
        // Starts one below the name count and is checked after decrementing, so with 3 names the
        // final stage runs on the second match, and with 1 name on the first.
        remainTimes = usingToolNames.Count - 1;
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!SameTool)
        {
            // Without SameTool each click searches from entry 0, so a repeated name always hits
            // its first entry.
            index = 0;
        }
        for (int i = index; i < usingToolNames.Count; i++)
        {
            if (string.Equals(Tools.GetUsingName(), usingToolNames[i]))
            {
                // A match whose open target is already shown ends the click with nothing used, so
                // a piece can't be applied twice.
                if (openTars.Count > i && openTars[i].activeInHierarchy)
                {
                    return;
                }
                // index counts matches; with SameTool the next search starts after that many
                // entries.
                index++;
                Tools.usingTool.GetComponent<ClickOnTools>().DecreaseUseTims();
                if (openTars.Count > i)
                {
                    openTars[i].SetActive(true);
                    if (!NotFade)
                    {
                        openTars[i].GetComponent<Image>().DOFade(1f, fadeTime);
                    }
                }
                // Per-entry lists shorter than i+1 skip that entry; opened targets need an Image
                // unless NotFade is set.
                if (closeTars.Count > i)
                {
                    Destroy(closeTars[i]);
                }
                if (!string.IsNullOrEmpty(sceneName))
                {
                    if (openTarsPaths.Count > i)
                    {
                        PanelManager.mainRoot.Find(sceneName + "/" + openTarsPaths[i]).gameObject.SetActive(true);
                    }
                    if (closeTarsPaths.Count > i)
                    {
                        Destroy(PanelManager.mainRoot.Find(sceneName + "/" + closeTarsPaths[i]).gameObject);
                    }
                    
                }
                remainTimes--;
                if (remainTimes < 1)
                {
                    if (!string.IsNullOrEmpty(step_Add))
                    {
                        Steps.AddStep(step_Add);
                    }
                    if (finalOpenTars.Count > 0)
                    {
                        for (int j = 0; j < finalOpenTars.Count; j++)
                        {
                            finalOpenTars[j].SetActive(true);
                        }
                    }
                    if (finalCloseTars.Count>0)
                    {
                        for (int j = 0; j < finalCloseTars.Count; j++)
                        {
                            Destroy(finalCloseTars[j]);
                        }
                    }
                    if (!string.IsNullOrEmpty(sceneName))
                    {
                        if (finalOpenTarsPaths.Count > 0)
                        {
                            for (int j = 0; j < finalOpenTarsPaths.Count; j++)
                            {
                                PanelManager.mainRoot.Find(sceneName + "/" + finalOpenTarsPaths[j]).gameObject.SetActive(true);
                            }
                        }
                        if (finalCloseTarsPaths.Count > 0)
                        {
                            for (int j = 0; j < finalCloseTarsPaths.Count; j++)
                            {
                                Destroy(PanelManager.mainRoot.Find(sceneName + "/" + finalCloseTarsPaths[j]).gameObject);
                            }
                        }
                    }
                    Destroy(gameObject);
                }

                // Only the first match per click is applied.
                break;
            }
            // Logs each entry that did not match the held tool.
            Debug.Log(Tools.GetUsingName()+":"+usingToolNames[i]);
        }
    }
}
