/*
 * Text cell for a NumKeyDoor that cycles through a list of strings given by the caller. Each click
 * plays the key sound, moves the Text to the next entry in the list and calls the door's
 * UpdateNowKey.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class ClickToChangeText : MonoBehaviour,IPointerClickHandler
{
    private NumKeyDoor parent;
    private List<string> strs;
    private int index;

    public static void AddClickToChangeText(GameObject go, NumKeyDoor parent,List<string> strs)
    {
        go.AddComponent<ClickToChangeText>().Sets(parent, strs);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        SoundsManager.PlaySound_Key();
        ChangeText();
        parent.UpdateNowKey();
    }

    private void Sets(NumKeyDoor parent, List<string> strs)
    {
        this.parent = parent;
        this.strs = strs;
    }

    private void ChangeText()
    {
        // The next entry follows the current text's place in strs. With strs A, B, C and text C,
        // the index wraps to 0. Text that is not in the list gives IndexOf -1, so the cell jumps
        // to strs[0].
        index = strs.IndexOf(transform.GetComponent<Text>().text);
        index++;
        if (index >= strs.Count)
        {
            index = 0;
        }
        transform.GetComponent<Text>().text = strs[index];
    }
}
