/*
 * Key button for an InputDoor. A pointer click or a mouse press tweens the Image to the choosing
 * colour over 0.1 s and snaps it back to the normal colour when that tween ends. It also passes
 * the key string this button stands for to the door's InputAKey.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class ClickToInput : MonoBehaviour, IPointerClickHandler
{
    private InputDoor parent;
    private string representKey;
    private Color nomalC;
    private Color choosingC;

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("c");
        GetComponent<Image>().DOColor(choosingC, 0.1f).OnComplete(() => { GetComponent<Image>().color = nomalC; });
        parent.InputAKey(representKey);
    }

    public void Sets(InputDoor parent, string representKey, Color nomalC, Color choosingC)
    {
        this.parent = parent;
        this.representKey = representKey;
        this.nomalC = nomalC;
        this.choosingC = choosingC;
    }

    public static void AddClickToInput(InputDoor parent, string representKey, GameObject go, Color nomalC, Color choosingC)
    {
        go.AddComponent<ClickToInput>().Sets(parent, representKey, nomalC, choosingC);
    }

    /// <summary>
    /// Unity raises OnMouseDown only for objects with a collider, so keys that use colliders get
    /// the same behaviour as UI clicks.
    /// </summary>
    void OnMouseDown()
    {
        GetComponent<Image>().DOColor(choosingC, 0.1f).OnComplete(() => { GetComponent<Image>().color = nomalC; });
        parent.InputAKey(representKey);
    }
}
