/*
 * Starts a dialogue from text tables. Start looks up one text for each entry in dialogueIndexes.
 * After delayTime, the dialogue opens on its own when autoStart is set, or else on a click, and it
 * opens only once. It opens by loading the DialogueMask panel and handing it the texts, order and
 * the objects to open and close.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;

public class ClickToShowDialogue : MonoBehaviour, IPointerClickHandler
{
    public List<string> dialogueIndexes;
    public List<int> order;
    private List<string> contents;
    public bool autoStart = false;
    private bool _hasStarted = false;

    public List<GameObject> open;
    public List<GameObject> close;
    public float delayTime = 0.5f;
    // Use this for initialization
    void Start()
    {
        contents = new List<string>();

        string country = string.Empty;

        // Only Chinese, English and Japanese get a language suffix, and any other system language
        // adds no suffix to the keys.
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            country = "中国";
        }
        else if (Application.systemLanguage == SystemLanguage.English)
        {
            country = "美国";
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            country = "日本";
        }

        foreach (string s in dialogueIndexes)
        {
            // Each key joins the current level, the index string and the language suffix, in that
            // order.
            string name = GameStart.level.ToString() + s + country;

            contents.Add(ReadXml.tipsAll[name]);
        }
        if (autoStart)
        {
            Invoke("StartDialogue", delayTime);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!autoStart)
        {
            Invoke("StartDialogue", delayTime);
        }
    }

    void StartDialogue()
    {
        // _hasStarted prevents a second load when several clicks queue StartDialogue before it
        // runs.
        if (!_hasStarted)
        {
            _hasStarted = true;
            PanelManager.GetInstance().Load(string.Empty, "DialogueMask", PanelManager.GetInstance().panel).GetComponent<DialogueControl>().Set_Order_Contents(contents, order, open, close);
        }
    }
}
