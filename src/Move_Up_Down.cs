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
    public int times = 4;
    public Ease easeType = Ease.OutBack;
    public float delayTime = 0.2f;
    public void OnPointerClick(PointerEventData eventData)
    {
        // Each click schedules another run, so fast clicks start overlapping tweens.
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
            GetComponent<Image>().raycastTarget = true;
        }
    }

    void MoveUpDown()
    {
        if (!moveX)
        {
            // With Yoyo loops an even times value ends back at the start; for example 4 loops go
            // up, down, up, down.
            transform.DOMoveY(transform.position.y + upDistance, moveTime).SetEase(easeType).SetLoops(times, LoopType.Yoyo).OnKill(() =>
            {
                // OnKill also fires when the tween ends normally, so the object is destroyed after
                // the last loop unless stayNotDestroy is set.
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
                if (!stayNotDestroy)
                {
                    Destroy(this.gameObject);
                }
            });
        }
    }
}
