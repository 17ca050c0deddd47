/*
 * Two buttons switch between the A and 1 variants. Each button shows the mask, activates its own
 * key object, deactivates the other, and toggles the mainRoot children named by clickA and click1
 * the same way. Choosing 1 also adds the NumKALP step on every click.
 */
using UnityEngine;
using UnityEngine.UI;

public class L4Game : MonoBehaviour {
    public Button btnA;
    public Button btn1;
    public string clickA;
    public string click1;
    public GameObject keyA;
    public GameObject key1;
    public GameObject mask;
    // Use this for initialization
    void Start () {
        btnA.onClick.AddListener(()=> {
            mask.SetActive(true);
            keyA.SetActive(true);
            key1.SetActive(false);
            ShowKeyA();
        });
        btn1.onClick.AddListener(() => {
            mask.SetActive(true);
            keyA.SetActive(false);
            key1.SetActive(true);
            ShowKey1();
        });

    }

    private void ShowKeyA()
    {
        PanelManager.mainRoot.Find(clickA).gameObject.SetActive(true);
        PanelManager.mainRoot.Find(click1).gameObject.SetActive(false);
    }

    private void ShowKey1()
    {
        PanelManager.mainRoot.Find(clickA).gameObject.SetActive(false);
        PanelManager.mainRoot.Find(click1).gameObject.SetActive(true);
        Steps.AddStep("NumKALP");
    }
}
