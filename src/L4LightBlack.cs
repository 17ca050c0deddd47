/*
 * A click reveals tar by fading it in over its parent image, then the parent is made transparent
 * and deactivated. With fadeFirst, the parent (and tar2 and tar3) drop to 0.4 alpha and fade out
 * in half of fadeTime; otherwise tar2 and tar3 fade in alongside tar. Clicks do nothing once the
 * L4Whale step is recorded.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class L4LightBlack : MonoBehaviour,IPointerClickHandler
{

    public Transform tar;
    public Transform tar2;
    public Transform tar3;
    public bool fadeFirst;
    public float fadeTime = 0.4f;

    /// <summary>
    /// Static, so every instance shares it: only one fade runs at a time, and all clicks are
    /// ignored until it completes.
    /// </summary>
    public  static bool fading = false;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!fading)
        {

            if (!Steps.CheckStep(new List<string>() { "L4Whale" }))
            {


                // An object with fadeFirst set ignores clicks while L4Pen is the tool in use.
                if (fadeFirst && Tools.GetUsingName() == "L4Pen")
                {
                    return;
                }
                fading = true;
                tar.gameObject.SetActive(true);
Image ima = transform.parent.GetComponent<Image>();
                if (fadeFirst)
                {
                    ima.color = new Color(ima.color.r, ima.color.g, ima.color.b, 0.4f);
                    if (tar2 != null)
                    {
                        // tar2 and tar3 take the parent image's RGB, not their own, at 0.4 alpha;
                        // tar3 must be assigned whenever tar2 is.
                        tar2.GetComponent<Image>().color = new Color(ima.color.r, ima.color.g, ima.color.b, 0.4f);
                        tar3.GetComponent<Image>().color = new Color(ima.color.r, ima.color.g, ima.color.b, 0.4f);
                        tar2.GetComponent<Image>().DOFade(0, fadeTime / 2);
                        tar3.GetComponent<Image>().DOFade(0, fadeTime / 2);
                    }
                    ima.DOFade(0, fadeTime / 2);

                }
                else if (tar2 != null)
                {
                    tar2.GetComponent<Image>().DOFade(1, fadeTime);
                    tar3.GetComponent<Image>().DOFade(1, fadeTime);
                }
                
                ;
                tar.GetComponent<Image>().DOFade(1, fadeTime).OnComplete(() =>
                {
                    // Zeroing the parent's alpha before deactivating it means a later re-enable
                    // starts transparent.
                    ima.color = new Color(ima.color.r, ima.color.g, ima.color.b, 0);

                    transform.parent.gameObject.SetActive(false);
                    fading = false;
                });


            }

        }
    }
}
