/*
 * Holds the key for a set of Radio counters. Start adds a Radio to each object in fathers and
 * links it back here. Each click then calls CheckIfCorrect, which opens the puzzle once every
 * counter matches its key entry and the needed steps are done.
 */
using UnityEngine;
using System.Collections.Generic;
public class RadioCheck : MonoBehaviour {

    public int[] correctKey;
    public bool finish = false;
    public List<GameObject> fathers;
    public List<string> step_need;
    public string step_add;
    public string sceneName;
    public List<string> closePath;
    public List<string> openPath;
    public List<GameObject> openTars;
    public List<GameObject> closeTars;

    private void Start()
    {
        for (int i = 0; i < fathers.Count; i++)
        {
            fathers[i].AddComponent<Radio>().check = this;
        }
    }
    public void CheckIfCorrect()
    {
        // correctKey[i] belongs to fathers[i], so correctKey needs at least as many entries as
        // fathers.
        for (int i = 0; i < fathers.Count; i++)
        {
            if (fathers[i].GetComponent<Radio>().activeCount != correctKey[i])
            {
                return;
            }
        }
        if (step_need.Count > 0 && !Steps.CheckStep(step_need))
        {
            return;
        }
        if (!string.IsNullOrEmpty(step_add))
        {
            Steps.AddStep(step_add);
        }
        ShowAndHide.ShowHide(sceneName, closePath, openPath, openTars, closeTars, true);
        // Once set, finish makes every Radio ignore further clicks; it stays false while required
        // steps are missing.
        finish = true;
    }
}
