/*
 * Digit cell for a NumKeyDoor. A click advances the cell's Text by one digit and then calls the
 * door's UpdateNowKey, so the door reads the new value. AddClickToChangeNum is the way to attach
 * it, because it sets the door reference that clicks depend on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClickToChangeNum : MonoBehaviour, IPointerClickHandler
{
    private NumKeyDoor parent;

    public static void AddClickToChangeNum(GameObject go, NumKeyDoor parent)
    {
        go.AddComponent<ClickToChangeNum>().parent = parent;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        ChangText(transform);

        parent.UpdateNowKey();
    }

    /// <summary>
    /// Steps a single digit from 0 up to 9 and wraps 9 back to 0. Text that is not exactly one
    /// digit, such as "12", matches no case and is left unchanged.
    /// </summary>
    public static void ChangText(Transform t)
    {
        switch (t.GetComponent<Text>().text)
        {
            case "0":
                t.GetComponent<Text>().text = "1";
                break;
            case "1":
                t.GetComponent<Text>().text = "2";
                break;
            case "2":
                t.GetComponent<Text>().text = "3";
                break;
            case "3":
                t.GetComponent<Text>().text = "4";
                break;
            case "4":
                t.GetComponent<Text>().text = "5";
                break;
            case "5":
                t.GetComponent<Text>().text = "6";
                break;
            case "6":
                t.GetComponent<Text>().text = "7";
                break;
            case "7":
                t.GetComponent<Text>().text = "8";
                break;
            case "8":
                t.GetComponent<Text>().text = "9";
                break;
            case "9":
                t.GetComponent<Text>().text = "0";
                break;
        }
    }
}
