/*
 * Passes clicks on this object to its StackRotateDoor's FathersRotateChildren, along with its own
 * transform. SetDoor must run before the first click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClickToRotate_Stack : MonoBehaviour,IPointerClickHandler {

    StackRotateDoor door;

    public void OnPointerClick(PointerEventData eventData)
    {
        door.FathersRotateChildren(transform);
    }


    public void SetDoor(StackRotateDoor door)
    {
        this.door = door;
    }
}
