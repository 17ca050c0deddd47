using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One piece of the ClickToChangeScale puzzle: each click steps num 0, 1, 2, 3 and back to 0 and
/// grows the piece by a quarter per step.
/// </summary>
public class S2ColorGame : MonoBehaviour, IPointerClickHandler
{
    public float num;
    private ClickToChangeScale parent;

    public void SetParent(ClickToChangeScale parent)
    {
        this.parent = parent;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        num = num >= 3 ? 0 : num + 1;
        transform.DOScale(1 + num * 0.25f, 0.2f);
        parent.CheckOut();
    }
}
