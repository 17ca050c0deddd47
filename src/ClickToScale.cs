/*
 * Shows or hides target when this object is clicked, by scaling, fading or both, over time
 * seconds. Open activates target and animates it in from zero scale or zero alpha. Close animates
 * it out and deactivates it when the tween ends. With onlyOnce set, the first click turns off
 * raycasts on this object's Image, so later clicks no longer reach it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClickToScale : MonoBehaviour , IPointerClickHandler
{
    public Transform target;
    public bool doScale;
    public bool doFade;
    public bool onlyOnce;
    public float time = 0.4f;

    public Ease easeType = Ease.OutBack;
    public CloseOrOpen closeOpen = CloseOrOpen.Open;

    public enum CloseOrOpen { Close,Open};

    public void OnPointerClick(PointerEventData eventData)
    {
        if (doScale)
        {
            ScaleTr();
        }
        if (doFade)
        {
            FadeTr();
        }
        if (onlyOnce)
        {
            GetComponent<Image>().raycastTarget = false;
        }
    }

    private void ScaleTr()
    {
        if (closeOpen == CloseOrOpen.Open)
        {
            target.localScale = Vector3.zero;
            target.gameObject.SetActive(true);
            target.DOScale(1, time).SetEase(easeType);
        }
        else
        {
            // Deactivating in OnComplete keeps the target visible until the shrink finishes.
            target.DOScale(0, time).SetEase(easeType).OnComplete(() => { target.gameObject.SetActive(false); });
        }
    }

    private void FadeTr()
    {
        if(closeOpen == CloseOrOpen.Open)
        {
            target.gameObject.SetActive(true);
            Image image = target.GetComponent<Image>();
            image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
            image.DOFade(1, time);
        }
        else
        {
            target.GetComponent<Image>().DOFade(0, time).OnComplete(() => { target.gameObject.SetActive(false); });
        }
    }
}
