/*
 * Keeps a lasting list of purchased item names as JSON under the PlayerPrefs key SaveBuy. The
 * first instance loads it in Start and survives scene loads. Save appends a name and rewrites the
 * whole JSON. GetBuys returns the stored array, or an empty one when nothing is stored.
 */
using System.Collections.Generic;
using UnityEngine;

public class SaveBuy : MonoBehaviour {
    public static SaveBuy instance;
    class SaveBuyData {
        public string[] names;
    }
    SaveBuyData data;

    void Start() {
        if(instance == null) {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            if(PlayerPrefs.GetString("SaveBuy") != string.Empty) {
                instance.data = JsonUtility.FromJson<SaveBuyData>(PlayerPrefs.GetString("SaveBuy"));
            }
        }
    }

    public void Save(string str) {
        if(str == null) {
            return;
        }
        List<string> temp = new List<string>();
        if(instance.data == null) {
            instance.data = new SaveBuyData();
        }
        else if (instance.data.names != null && instance.data.names.Length > 0) {
            temp.AddRange(instance.data.names);

        }

        // The name is appended every time, so saving the same name twice stores it twice.
        temp.Add(str);
        instance.data.names = temp.ToArray();
        PlayerPrefs.SetString("SaveBuy", JsonUtility.ToJson(instance.data));
    }

    public string[] GetBuys() {
        if(instance.data == null|| instance.data.names == null)
            return new string[0];
        return instance.data.names;
    }
}
