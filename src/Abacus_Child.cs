/*
 * Bead component that AbacusDoor adds to each bead. It holds the bead's current position index and
 * passes every pointer click on the bead to the door given through SetParent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Abacus_Child : MonoBehaviour,IPointerClickHandler {

    AbacusDoor _parent;
    int _order;

    public int order
    {
        get
        {
            return _order;
        }

        set
        {
            _order = value;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        _parent.ChildrenClick(this);
    }

    public void SetParent(AbacusDoor parent)
    {
        _parent = parent;
    }
}
