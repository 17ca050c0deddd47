/*
 * Opens a panel when clicked. Once the steps in Step_Need are met, it records Step_Add, plays the
 * load sound and asks PanelManager to load LoadAssetName from FolderName under the main or page
 * root. With doScale set, a loaded panel grows from the clicked object's position to the centre
 * while the VagueMain backdrop fades in.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;


public class ClickToLoad : MonoBehaviour, IPointerClickHandler
{
    public string FolderName = string.Empty;
    public string LoadAssetName = string.Empty;
    public bool IsMain = false;
    public bool doScale = false;
    public List<string> Step_Need;
    public string Step_Add;

    private static GameObject _vaguePicture;
    /// <summary>
    /// The backdrop is looked up by path on first use and cached in a static field that every
    /// ClickToLoad shares. Find runs again whenever the cached object reads as null, for example
    /// after it is destroyed.
    /// </summary>
    public static GameObject vaguePicture
    {
        get
        {
            if (_vaguePicture == null)
            {
                _vaguePicture = GameObject.Find("/Canvas/Panel/Secondary/VagueMain");
            }
            return _vaguePicture;
        }

        set
        {
            _vaguePicture = value;
        }
    }


    public Sprite vagueMain;

    public void OnPointerClick(PointerEventData eventData)
    {
        // An empty Step_Need list skips the step check entirely.
        if(Step_Need.Count>0 && !Steps.CheckStep(Step_Need))
        {
            return;
        }
        // The step is recorded before loading, so it is added even when Load returns null.
        if (!string.IsNullOrEmpty(Step_Add))
        {
            Steps.AddStep(Step_Add);
        }
        SoundsManager.PlaySound_LoadPanel();
        GameObject go;
        if (IsMain)
        {
            go = PanelManager.GetInstance().Load(FolderName, LoadAssetName, PanelManager.mainRoot);
            if (vagueMain!=null)
            {
                vaguePicture.GetComponent<Image>().sprite = vagueMain;
            }
        }
        else
        {
            go =  PanelManager.GetInstance().Load(FolderName, LoadAssetName, PanelManager.pageRoot);
        }
        if (go != null && doScale == true)
        {
            vaguePicture.SetActive(true);
            Image vague = vaguePicture.GetComponent<Image>();
            vague.color = new Color32(255, 255, 255, 0);

            //初始化操作
            vague.DOFade(1, 0.6f);
            Image qi = go.GetComponent<Image>();
            if (qi != null)
            {
                qi.color = Color.clear;
                qi.DOColor(Color.white, 0.8f);
            }
            // The panel starts at the button's world position and moves to world (0, 0) over 0.4
            // s. At the same time it scales up to 1 over 0.8 s, while the backdrop fades from
            // transparent over 0.6 s.
            go.transform.position = transform.position;
            go.transform.DOMove(new Vector3(0, 0, go.transform.position.z), 0.4f);
            go.transform.localScale = new Vector3(0, 0, go.transform.position.z);
            go.transform.DOScale(1f, 0.8f);
        }
    }
}
