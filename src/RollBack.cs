/*
 * Flips a card on click. It shrinks to zero width over 0.4 s, then shows open, destroys close and
 * grows changeObj from zero width over 0.4 s. Afterwards the card is destroyed or, without
 * destoryRaw, reset to full scale and hidden.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class RollBack : MonoBehaviour,IPointerClickHandler {
    public GameObject changeObj;
    public GameObject open;

    public GameObject close;
    private bool finish = false;
    public bool destoryRaw = true;
    public void OnPointerClick(PointerEventData eventData)
    {
        // finish is set as the shrink starts, so clicks during the 0.4 s shrink start no second
        // flip.
        if (finish)
        {
            return;
        }
        finish = true;
        transform.DOScaleX(0f, 0.4f).OnComplete(()=> {
            open.SetActive(true);
            Destroy(close);
            changeObj.SetActive(true);
            // changeObj keeps its height and starts at zero width, so its growth reads as the back
            // face of the flip.
            changeObj.transform.localScale = new Vector3(0, changeObj.transform.localScale.y, 1);
            changeObj.transform.DOScaleX(1f, 0.4f).OnComplete(()=> {
                if (destoryRaw)
                {
                    Destroy(gameObject);
                }
                else
                {
                    transform.localScale = Vector3.one;
                    gameObject.SetActive(false);
                }});
        });        
    }
}
