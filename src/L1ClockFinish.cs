/*
 * One second after it starts, it hides the back-to-main button, unloads scenes and swaps the
 * VagueMain sprite. It then switches L1 to its second state: BG2 fades in, Loads2 replaces Loads,
 * and SeaWarter, Stone2 and MouseO are destroyed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class L1ClockFinish : MonoBehaviour {
    public Sprite bg2;
    public Sprite vague2;

    void Start()
    {
        Invoke("UnLoads",1);
    }
    void UnLoads()
    {
        PanelManager.GetInstance().BackToMain.SetActive(false);
        PanelManager.UnLoadScenes();
        PanelManager.pageRoot.Find("VagueMain").GetComponent<Image>().sprite = vague2;
        var father = PanelManager.mainRoot.Find("L1");
    var tar= father.Find("BG2");
        tar.gameObject.SetActive(true);
        // BG is destroyed only when BG2's one-second fade completes, so the old background stays
        // visible under it during the fade.
        tar.GetComponent<Image>().DOFade(1, 1).OnComplete(() => 
        Destroy(father.Find("BG").gameObject));
        father.Find("Loads2").gameObject.SetActive(true);
        Destroy(father.Find("Loads").gameObject);
        Destroy(father.Find("SeaWarter").gameObject);
        Destroy(father.Find("Stone2").gameObject);
        Destroy(father.Find("MouseO").gameObject);
    }
}
