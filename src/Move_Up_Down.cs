/*
 * Bobs the object along Y, or along X when moveX is set, with a DOTween yoyo loop. The loop starts
 * delayTime seconds after Start, or after a click when needToClick is set, and once the tween is
 * killed the object is destroyed unless stayNotDestroy is set.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/// <summary>
///  Move Up and Down in bags
/// </summary>
public class Move_Up_Down : MonoBehaviour,IPointerClickHandler
{
    public bool needToClick;
    public bool stayNotDestroy;
    public bool moveX;
    public float upDistance = 1;
    public float moveTime = 0.4f;
    /// <summary>
    /// Yoyo loop count: 4 runs out, back, out, back and ends at the start position; an odd count
    /// ends offset by upDistance.
    /// </summary>
    public int times = 4;
    public Ease easeType = Ease.OutBack;
    public float delayTime = 0.2f;
    private bool moving;
    public void OnPointerClick(PointerEventData eventData)
    {
        // A click while the item still moves is ignored, so no second run starts from a displaced
        // position.
        if (moving)
        {
            return;
        }
        moving = true;
        Invoke("MoveUpDown", delayTime);
    }
    void Start()
    {
        if (needToClick == false)
        {
            Invoke("MoveUpDown", delayTime);
        }
        else
        {
            // Click-driven items need raycasts on so that OnPointerClick receives the click.
            GetComponent<Image>().raycastTarget = true;
        }
    }

    void MoveUpDown()
    {
        if (!moveX)
        {
            // OnKill follows the end of the loops under DOTween's default auto-kill, clearing
            // moving so the next click is accepted.
            transform.DOMoveY(transform.position.y + upDistance, moveTime).SetEase(easeType).SetLoops(times, LoopType.Yoyo).OnKill(() =>
            {
                moving = false;
                if (!stayNotDestroy)
                {
                    Destroy(this.gameObject);
                }
            });
        }
        else
        {
            transform.DOMoveX(transform.position.x + upDistance, moveTime).SetEase(easeType).SetLoops(times, LoopType.Yoyo).OnKill(() =>
            {
                moving = false;
                if (!stayNotDestroy)
                {
                    Destroy(this.gameObject);
                }
            });
        }
    }
}
