/*
 * Shared open/close helper. Scene paths are looked up as SceneName/path under
 * PanelManager.mainRoot and are used only when SceneName is set, with closing done before opening.
 * The object lists are applied whatever SceneName is. IsDestory makes both closed paths and close
 * targets be destroyed instead of hidden; opened ones are always activated.
 */
using UnityEngine;
using System.Collections.Generic;
public class ShowAndHide : MonoBehaviour {

    /// <summary>
    /// All four lists must be non-null. The method is static and calls Object.Destroy, so callers
    /// need no instance.
    /// </summary>
    public static void ShowHide(string SceneName, List<string> Paths_Close, List<string> Paths_Open, List<GameObject> OpenTargets, List<GameObject> CloseTargets,bool IsDestory = false)
    {
        if (!string.IsNullOrEmpty(SceneName))
        {
            if (Paths_Close.Count > 0)
            {
                foreach (string item in Paths_Close)
                {
                    if (!IsDestory)
                    {
                        PanelManager.mainRoot.Find(SceneName + "/" + item).gameObject.SetActive(false);
                    }
                    else
                    {
                        Destroy(PanelManager.mainRoot.Find(SceneName + "/" + item).gameObject);
                    }
                }
            }
            if (Paths_Open.Count > 0)
            {
                foreach (string item in Paths_Open)
                {
                    PanelManager.mainRoot.Find(SceneName + "/" + item).gameObject.SetActive(true);
                }
            }
        }
        if (OpenTargets.Count > 0)
        {
            foreach (var item in OpenTargets)
            {
                item.SetActive(true);
            }
        }
        if (CloseTargets.Count > 0)
        {
            foreach (var item in CloseTargets)
            {
                if (IsDestory)
                {
                    Destroy(item);
                }
                else
                {
                    item.SetActive(false);
                }
            }
        }
    }
}
