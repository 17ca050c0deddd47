/*
 * Records distinct step names in a static list that lasts until ClearData is called. CheckStep
 * returns true only when every given name has been recorded, and it also returns true for an empty
 * list.
 */
using System.Collections.Generic;
using UnityEngine;


public class Steps {
    private static List<string> gameSteps = new List<string>();

    public static void AddStep(string str) {
        if (!gameSteps.Contains(str)) {
            gameSteps.Add(str);
            Debug.Log("add: " + str);
        }
    }

    public static void ClearData() {
        gameSteps = new List<string>();
    }

    public static bool CheckStep(List<string> strs) {
        bool flag = true;
        foreach (string str in strs) {
            if (!gameSteps.Contains(str)) {
                flag = false;
            }
            Debug.Log("check: " + str + "  " +flag);
        }
        return flag;
    }
}
