/*
 * Applies a list of tools to one spot, one tool per click. A click whose held tool matches an
 * entry in usingToolNames opens and removes the objects at that entry's index. Once there have
 * been as many matches as there are names, the final stage adds the step, opens and removes the
 * final objects and destroys this object. remainTimes counts the matches left, and index is where
 * the search starts.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class PutPicsWithTools : MonoBehaviour,IPointerClickHandler {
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
    /// <summary>
    /// Starts at the number of names and drops by one per matching click; the final stage runs when
    /// it falls below 1.
    /// </summary>
    private int remainTimes = 0;
    private int index = 0;


    private void Start()
    {
        remainTimes = usingToolNames.Count;
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // Without SameTool the search restarts at entry 0 on every click, so a name listed twice
        // always matches its first entry.
        if (!SameTool)
        {
            index = 0;
        }
        for (int i = index; i < usingToolNames.Count; i++)
        {
            if (string.Equals(Tools.GetUsingName(), usingToolNames[i]))
            {
                // With SameTool, index counts matches, so names [A, A, B] are used as A, A, B: the
                // second A starts its search at entry 1 and matches there.
                index++;
                Tools.usingTool.GetComponent<ClickOnTools>().DecreaseUseTims();
                // Each per-entry list is optional per index: a list shorter than i+1 just skips
                // that entry. openTars need an Image unless NotFade is set.
                if (openTars.Count > i)
                {
                    openTars[i].SetActive(true);
                    if (!NotFade)
                    {
                        openTars[i].GetComponent<Image>().DOFade(1f, fadeTime);
                    }
                }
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
                    if (finalCloseTars.Count > 0)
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
                    // Destroying the object ends the sequence, so no further clicks reach it.
                    Destroy(gameObject);
                }

                // Only the first matching entry is used per click; a click with no match does
                // nothing.
                break;
            }
        }
    }
}
