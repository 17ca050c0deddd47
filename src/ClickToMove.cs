/*
 * Marker placed on each target of a MoveToOpen puzzle. It stores the target's order string and
 * reports clicks on the target to the puzzle's ClickATarget, passing its own transform.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickToMove : MonoBehaviour , IPointerClickHandler
{
    private MoveToOpen parent;
    public string order;

    public static void AddClickToMove(GameObject go,MoveToOpen parent,string order)
    {
        go.AddComponent<ClickToMove>().Sets(parent,order);
    }


    public void Sets(MoveToOpen parent, string order)
    {
        this.parent = parent;
        this.order = order;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        parent.ClickATarget(transform);
    }
}
