using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One tool slot in the bag: a click selects it, or, while a "CanOpen" tool whose combineName is this
/// slot's name is held, opens this tool in the using panel.
/// </summary>
public class ClickOnTools : MonoBehaviour, IPointerClickHandler
{
    public string combineName = string.Empty;
    private int useTimes;

    public void SetUseTimes(int times)
    {
        useTimes = times;
    }

    /// <summary>
    /// One use less; with none left the slot is removed and, if it was held, nothing is selected.
    /// </summary>
    public void DecreaseUseTims()
    {
        useTimes--;
        if (useTimes > 0)
        {
            return;
        }
        if (Tools.usingTool == transform)
        {
            Tools.usingTool = null;
        }
        Destroy(gameObject);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (Tools.usingTool != null && Tools.usingTool.CompareTag("CanOpen") && Tools.usingTool.GetComponent<ClickOnTools>().combineName == name)
        {
            Tools.usingTool.GetComponent<ClickOnTools>().DecreaseUseTims();
            OpenInUsing();
            return;
        }
        SoundsManager.PlaySound_UseTool();
        Tools.CleanToolsColor();
        GetComponent<Image>().color = Color.white;
        Tools.usingTool = transform;
    }

    private void OpenInUsing()
    {
        Transform usingRoot = PanelManager.GetInstance().usingRoot;
        usingRoot.gameObject.SetActive(true);
        Transform openingTool = usingRoot.Find("BG/OpeningTool");
        openingTool.DOKill();
        openingTool.localScale = Vector3.zero;
        openingTool.DOScale(1, 0.4f).SetEase(Ease.OutBack);
        // UnLoadUsingTools shrank the tools opened before, so a reused one is scaled back up.
        Transform tool = PanelManager.GetInstance().Load("Using", name, usingRoot).transform;
        tool.DOKill();
        tool.DOScale(1, 0.4f).SetEase(Ease.OutBack);
    }
}
