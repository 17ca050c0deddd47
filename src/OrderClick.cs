/*
 * Makes images clickable only in list order. Start gives each image an OrderClick_2 and enables
 * raycasts on the first one only. Each click goes to NextOpen, which enables the next image and
 * may destroy the clicked one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OrderClick : MonoBehaviour
{
    /// <summary>
    /// 点击图片的顺序
    /// </summary>
    public List<Image> imas;

    /// <summary>
    /// 点击图片后销毁图片
    /// </summary>
    public bool destory;
    /// <summary>
    /// 最后一个图片不销毁
    /// </summary>
    public bool lastSpecial;

    void Start()
    {
        for (int i = 0; i < imas.Count; i++)
        {
            imas[i].raycastTarget = false;
            imas[i].gameObject.AddComponent<OrderClick_2>().Sets(this);
        }

        // imas needs at least one entry; an empty list fails on this index.
        imas[0].raycastTarget=true;
    }

    /// <summary>
    /// 选中这个后，下一个raycastTarget为true
    /// </summary>
    /// <param name="tr"></param>
    public void NextOpen(Transform tr)
    {
        // Stops before the last index, so clicking the last image enables nothing.
        for (int i = 0; i < imas.Count - 1; i++)
        {
            if (tr.GetComponent<Image>() == imas[i])
            {
                imas[i + 1].raycastTarget = true;
            }
        }

        //tr销毁
        if (destory==true)
        {
            // With lastSpecial set, the last image survives while the earlier ones are destroyed.
            if (tr.GetComponent<Image>()!=imas[imas.Count-1]||lastSpecial==false)
            {
                Destroy(tr.gameObject);

            }
        }
    }

}


/// <summary>
/// Forwards its own clicks to the OrderClick passed in through Sets.
/// </summary>
public class OrderClick_2 : MonoBehaviour, IPointerClickHandler
{
    private OrderClick father;
    public void OnPointerClick(PointerEventData eventData)
    {
        father.NextOpen(transform);
    }

    public void Sets(OrderClick father)
    {
        this.father=father;
    }

}
