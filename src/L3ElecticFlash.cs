using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class L3ElecticFlash : MonoBehaviour {
    public List<Image> imas;

    /// <summary>
    /// Starts one second after each enable; OnDisable cancels a pending start and kills the tweens
    /// so the loop stops.
    /// </summary>
    private void OnEnable()
    {
        Invoke("DoFlash", 1);
    }

    /// <summary>
    /// All images go to transparent, then fade in one after another for 0.6 seconds each, repeating
    /// without end.
    /// </summary>
    private void DoFlash()
    {
        for (int i = 0; i < imas.Count; i++)
        {
            imas[i].DOKill();
            imas[i].color = new Color(imas[i].color.r, imas[i].color.g, imas[i].color.b, 0);
        }
        DoFade(0);
    }

    private void DoFade(int x)
    {
        // With an empty list this calls DoFlash again at once and never stops.
        if (x<imas.Count)
        {
            imas[x].DOFade(1, 0.6f).OnComplete(() => DoFade(x+1));
        }
        else
        {
            DoFlash();
        }

    }

    private void OnDisable()
    {
        CancelInvoke("DoFlash");
        for (int i = 0; i < imas.Count; i++)
        {
            imas[i].DOKill();
        }
    }
}
