/*
 * Opens a door when a set of rotating pieces reach their target angles. Start gives each object in
 * gos a ClickToRotate linked here; UpdateNowKeys copies their current rotations, and OpenDoor
 * compares them with correctKeys. On a match, with the needed steps done, it records Step_Add,
 * closes and opens scene paths and targets, sets finish on every piece and destroys the named
 * tools.
 */
using UnityEngine;
using System.Collections.Generic;

public class RotateKeyDoor : MonoBehaviour {
    [Tooltip("旋转的角度")]
    [SerializeField]
    public float rotateAngle;
    public List<GameObject> gos;
    public float[] correctKeys ;
    [HideInInspector]
    public float[] nowKeys;
    public float x = 1f;
    public string Step_Add = string.Empty;
    public bool jugement;
    public List<string> Step_Need;
    public GameObject CloseTar, OpenTar;
    public string SceneName;
    public List<string> CloseSceneNames;
    public List<string> OpenSceneNames;
    public bool IsDestory = true;
    public List<string> destoryToolsNames;
    private void Start()
    {
        foreach (GameObject go in gos)
        {
            ClickToRotate.AddClickToRotate(go, rotateAngle, this);
        }
        // There is one slot per correct key; gos needs at least that many entries, since
        // UpdateNowKeys reads gos[i] for each slot.
        nowKeys =new float[correctKeys.Length];
    }

    public void UpdateNowKeys()
    {
        SoundsManager.PlaySound_Key();
        for (int i = 0; i < nowKeys.Length; i++)
        {
            nowKeys[i] = gos[i].GetComponent<ClickToRotate>().nowRotate;
        }
        OpenDoor();
    }

    bool EqualFloat(float[] a,float[] b, float x)
    {
        if (a.Length != b.Length)
        {
            return false;
        }
        for (int i =0;i<a.Length;i++)
        {
            // A pair fails only when its difference is above x and under 360. With x = 1, 90
            // against 92 fails, while 0 against 360 passes.
            if (Mathf.Abs(a[i]-b[i])>x && Mathf.Abs(a[i]-b[i])<360f)
            {
                return false;
            }
        }
        return true;
    }
    void OpenDoor()
    {
        string keys = string.Empty;
        for (int i = 0; i < nowKeys.Length; i++)
        {
            keys += nowKeys[i];
            Debug.Log(keys);
        }
        // With no correctKeys, any rotation opens the door.
        if (correctKeys.Length > 0 && !EqualFloat(correctKeys, nowKeys, x))
        {
            return;
        }
        Debug.Log("pass");
        if (Step_Need.Count > 0 && !Steps.CheckStep(Step_Need))
        {
            return;
        }
        if (!string.IsNullOrEmpty(Step_Add))
        {
            Steps.AddStep(Step_Add);
        }
        if (!string.IsNullOrEmpty(SceneName))
        {
            if (CloseSceneNames.Count > 0)
            {
                foreach (string item in CloseSceneNames)
                {
                    GameObject go = PanelManager.mainRoot.Find(SceneName + "/" + item).gameObject;
                    // IsDestory chooses destroying over hiding, both for closed scene paths and
                    // for CloseTar.
                    if (IsDestory)
                    {
                        Destroy(go);
                    }
                    else
                    {
                        go.SetActive(false);
                    }
                }
            }
            if (OpenSceneNames.Count>0)
            {
                foreach (string item in OpenSceneNames)
                {
                    PanelManager.mainRoot.Find(SceneName + "/" + item).gameObject.SetActive(true);
                }
            }
        }
        SoundsManager.PlaySound_OpenDoor();
        if (CloseTar != null)
        {
            if (IsDestory)
            {
                Destroy(CloseTar);
            }
            else
            {
                CloseTar.SetActive(false);
            }
        }
        if (OpenTar != null)
        {
            OpenTar.SetActive(true);
        }
        for (int i = 0; i < gos.Count; i++)
        {
            // Runs only after the door has opened, so finish is set only on success.
            gos[i].GetComponent<ClickToRotate>().finish = true;
        }
        if (destoryToolsNames.Count > 0)
        {
            foreach (string item in destoryToolsNames)
            {
                // Tool names are looked up directly under Tools.ToolRoot.
                Destroy(Tools.ToolRoot.Find(item).gameObject);
            }
        }
    }
}
