/*
 * Makes a UI object a cycling light counter. Each click flashes its Image and lights one more
 * child than before, or wraps back to only the first child. It then stores the new count and asks
 * its RadioCheck to test the whole key.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
public class Radio : MonoBehaviour,IPointerClickHandler {
    public RadioCheck check { get; set; }
    public int activeCount { get; set; }
    private void ClickButton()
    {
        if (check.finish)
        {
            return;
        }
        Image ima = GetComponent<Image>();
        ima.DOFade(1, 0.1f).OnComplete(() => { ima.color = Color.clear; });
        // activeCount becomes the position of the last lit child plus one. For example, with 4
        // children and children 0 and 1 lit it is 2, so children 0 to 2 are then lit.
        activeCount = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeInHierarchy)
            {
                activeCount = i + 1;
            }
            transform.GetChild(i).gameObject.SetActive(false);
        }
        
        if (activeCount == 0 || activeCount == transform.childCount)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (activeCount > 0 && activeCount < transform.childCount)
        {
            for (int i = 0; i <= activeCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(true);
            }
        }
        // The lock is checked against the lights shown now: one more, or one after a wrap.
        activeCount = activeCount % transform.childCount + 1;
        check.CheckIfCorrect();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        ClickButton();
        
    }   
}
