/*
 * Runs a bead puzzle. Start gives each object in moveTars an Abacus_Child, which sends that bead's
 * clicks back here. Start also lines every bead up on the first position in trs along one axis.
 * Each click moves that bead's order to the next trs index and tweens the bead there. The puzzle
 * finishes once, when the steps in stepNeed are met and every bead's order matches the matching
 * character of correctOrder. It then records stepAdd if that is set, and swaps the shown and
 * hidden objects.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class AbacusDoor : MonoBehaviour {

    public List<GameObject> moveTars;
    public List<Transform> trs;
    public bool _moveX;
    public string correctOrder;
    public List<string> stepNeed;
    public string stepAdd;
    public string sceneName;
    public List<string> openPaths;
    public List<string> closePaths;
    public List<GameObject> openTars;
    public List<GameObject> closeTars;
    bool _finish;

    // Use this for initialization
    void Start () {
        float _startPos_x = trs[0].position.x;
        float _startPos_y = trs[0].position.y;

        for (int i = 0; i < moveTars.Count; i++)
        {
            GameObject go = moveTars[i];
            go.AddComponent<Abacus_Child>().SetParent(this);
            if (_moveX)
            {
                go.transform.position = new Vector3(_startPos_x, go.transform.position.y, go.transform.position.z);
            }
            else
            {
                go.transform.position = new Vector3(go.transform.position.x, _startPos_y, go.transform.position.z);
            }
        }
    }

    public void ChildrenClick(Abacus_Child ac)
    {
        if (_finish)
        {
            return;
        }
        // With three positions in trs, order goes 0, 1, 2 and then back to 0. The bead moves
        // before the step check, so beads still move while stepNeed is unmet.
        ac.order = ac.order >= trs.Count - 1 ? 0 : ac.order + 1;
       
        if (_moveX)
            ac.transform.DOMoveX(trs[ac.order].position.x, 0.1f);
        else
            ac.transform.DOMoveY(trs[ac.order].position.y, 0.1f);

        if (!Steps.CheckStep(stepNeed))
        {
            return;
        }

        for (int i = 0; i < moveTars.Count; i++)
        {
            // Bead i is compared with character i of correctOrder, so correctOrder needs at least
            // as many characters as moveTars. Only single-digit orders can match.
            if (moveTars[i].GetComponent<Abacus_Child>().order.ToString() != correctOrder.Substring(i,1))
            {
                return;
            }
        }

        // From here on, _finish makes every later click return at once, so the reward below runs
        // at most once.
        _finish = true;

        if (!string.IsNullOrEmpty(stepAdd))
        {
            Steps.AddStep(stepAdd);
        }

        ShowAndHide.ShowHide(sceneName, closePaths, openPaths, openTars, closeTars, true);
    }

    bool IsEqual(float a, float b)
    {
        return a - b < 0.1f;
    }
}
