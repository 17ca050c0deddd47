/*
 * Records L1FullWarter at Start. One second later it hides the back-to-main button, unloads
 * scenes, shows L1's SeaWarter image and removes the L1 StoneSwitch. If L1ClockFinish is already
 * recorded, the whale appears a further second later. The page's StoneSwitch is destroyed in both
 * branches; only its timing differs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class L1Stone2_FullWarter : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Steps.AddStep("L1FullWarter");
        Invoke("DelayInvoke", 1f);
    }
    private void DelayInvoke()
    {
        PanelManager.GetInstance().BackToMain.SetActive(false);
        PanelManager.UnLoadScenes();
        var go = PanelManager.mainRoot.Find("L1/SeaWarter").gameObject;
        go.SetActive(true);
        go.GetComponent<Image>().enabled = true;
        Destroy(PanelManager.mainRoot.Find("L1/Loads/StoneSwitch").gameObject);
        if (!Steps.CheckStep(new List<string>() { "L1ClockFinish" }))
        {
            Destroy(PanelManager.pageRoot.Find("StoneSwitch").gameObject);
        }
        else
        {
            Invoke("ShowWhale",1);
        }

    }

    private void ShowWhale()
    {
        PanelManager.mainRoot.Find("L1/Whale").gameObject.SetActive(true);
        Destroy(PanelManager.pageRoot.Find("StoneSwitch").gameObject);
    }
}
