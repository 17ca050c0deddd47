/*
 * Loads StreamingAssets/Tips.xml with a WWW request. It finds the child of the document's last
 * node whose first attribute is Sheet1, then reads the rows under that node's first child into the
 * static tipsAll map. Each row with at least four cells becomes a key made of cell 1, cell 2 and
 * cell 0 joined in that order, as TipsInfo.total builds it, mapped to the text of cell 3. Tips
 * looks up hint text here with a TipsInfo built from level, page and system language.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class ReadXml : MonoBehaviour
{
    public static Dictionary<string, string> tipsAll;
    private void Start()
    {
        tipsAll = new Dictionary<string, string>();
        StartRead();
    }
    void StartRead()
    {
        StartCoroutine(OpenXML());
    }

    IEnumerator OpenXML()
    {
        string path = Application.streamingAssetsPath + "/Tips.xml";

        XmlDocument xmlDoc = new XmlDocument();
        // Clearing the resolver stops the parser from fetching external DTDs or entities.
        xmlDoc.XmlResolver = null;
        WWW www = new WWW(path);
        yield return www;
        xmlDoc.LoadXml(www.text);
        XmlNodeList tipsNodeList = null;
        
        // If several nodes carry Sheet1, the last one found wins.
        foreach (XmlNode node in xmlDoc.LastChild.ChildNodes)
        {
            if (node.Attributes.Count > 0)
            {
                if (node.Attributes[0].Value == "Sheet1")
                {
                    tipsNodeList = node.FirstChild.ChildNodes;
                }
            }
        }


        if (tipsNodeList != null)
        {
            foreach (XmlNode item in tipsNodeList)
            {
                if (item.ChildNodes.Count < 4) {
                    continue;
                }
                TipsInfo t = new TipsInfo(item.ChildNodes[1].InnerText, item.ChildNodes[2].InnerText, item.ChildNodes[0].InnerText);
                // With duplicate keys, the first row's text is kept. Later rows are skipped, so
                // Add never throws.
                if (tipsAll.ContainsKey(t.total)) {
                    continue;
                }
                tipsAll.Add(t.total, item.ChildNodes[3].InnerText);
            }
        }
        Debug.Log(tipsAll.Count);
    }
    /// <summary>
    /// Collects nodes depth first, each node before its descendants, recursing into every child
    /// list.
    /// </summary>
    void GetAllNodes(XmlNodeList xmlNodes, List<XmlNode> nodes)
    {
        foreach (XmlNode node in xmlNodes)
        {
            nodes.Add(node);
            if (node.HasChildNodes)
            {
                GetAllNodes(node.ChildNodes, nodes);
            }
        }
    }
}

public class TipsInfo {
    public string gameID;
    public string page;
    public string total{
        get {

            // The parts are joined with no separator. For example, gameID "1" with page "12" gives
            // the same prefix "112" as gameID "11" with page "2".
            return gameID + page + language;
        }
    }
    public string language;
    public TipsInfo(string gameID, string page, string language) {
        this.gameID = gameID;
        this.page = page;
        this.language = language;
    }
    public TipsInfo(int gameID, int page, SystemLanguage language) {
        this.gameID = gameID.ToString();
        this.page = page.ToString();
        // Any language other than the five listed leaves language null, which adds nothing to
        // total.
        switch (language) {
            case SystemLanguage.Chinese:
                this.language = "中国";
                break;
            case SystemLanguage.ChineseSimplified:
                this.language = "中国";
                break;
            case SystemLanguage.ChineseTraditional:
                this.language = "中国";
                break;
            case SystemLanguage.English:
                this.language = "美国";
                break;
            case SystemLanguage.Japanese:
                this.language = "日本";
                break;
        }
    }
}
