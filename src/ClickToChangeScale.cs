/*
 * Gives each object in gos an S2ColorGame at Start. CheckOut activates open and destroys close
 * once each object's num equals its correctKey entry and the PaperColor step is recorded.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ClickToChangeScale : MonoBehaviour
{
    public List<GameObject> gos;
    public List<float> correctKey;
    public GameObject open;
    public GameObject close;

    void Start()
    {
        for (int i = 0; i < gos.Count ; i++)
        {
            gos[i].AddComponent<S2ColorGame>().SetParent(this);
        }

    }
    public void CheckOut()
    {
        for (int i = 0; i < gos.Count; i++)
        {
            // The lists are matched by index, so correctKey needs at least as many entries as gos.
            // The first index that fails is logged and ends the check.
            if (correctKey[i]==gos[i].GetComponent<S2ColorGame>().num)
            {
                if (Steps.CheckStep(new List<string>() { "PaperColor" }))
                {
                    continue;
                }
            }
            Debug.Log(i);
            return;
        }
        Debug.Log("!");
        open.SetActive(true);
        GameObject.Destroy(close);
    }
}
