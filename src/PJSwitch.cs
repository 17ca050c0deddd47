/*
 * Runs once per app session and is kept alive across scene loads through the static save flag. It
 * hands its inspector addresses to UIDO, then fetches a JSON config for switchID with a WWW
 * request. The static switchOpen is set true only when both state and comment equal 1. On a
 * request error switchOpen keeps its previous value, which is false at startup.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PJSwitch : MonoBehaviour {
    public static bool switchOpen = false;
    public string switchID;
    public string pjAddress;
    public string moreGameAddress;
    public string switchAddress = "http://switch.example/getgameinfo.php?gameid=";
    /// <summary>
    /// Static, so a copy of this object in a later scene skips Start's work and the first object
    /// stays the only one in use.
    /// </summary>
    static bool save = false;
    void Start() {
        if (!save) {
            save = true;
            DontDestroyOnLoad(this.gameObject);
            UIDO.pjAddress = pjAddress;
            UIDO.moreGameAddress = moreGameAddress;
            StartCoroutine(UploadConfig());
        }
    }

    IEnumerator UploadConfig() {
        yield return new WaitForEndOfFrame();
        string url = switchAddress + switchID;
        WWW www = new WWW(url);
        yield return www;//等待www完毕
        if (!string.IsNullOrEmpty(www.error)) {
            Debug.Log(www.error);
            
        } else {
            cofigInfo info = cofigInfo.CreateFromJSON(www.text);
            if(info.state == 1 && info.comment == 1) {
                switchOpen = true;
            }
            else {
                switchOpen = false;
            }
            Debug.Log("pj switch: " + info.state + " "+ info.comment);
        }
        
    }

    


    /// <summary>
    /// JsonUtility fills only public fields whose names match JSON keys. A missing key leaves the
    /// field at 0, which keeps switchOpen false.
    /// </summary>
    public class cofigInfo {
        //重要改变：这个类不能私有，不然解析不到。
        public int state;
        public int comment;
        public static cofigInfo CreateFromJSON(string jsonString) {
            return JsonUtility.FromJson<cofigInfo>(jsonString);
        }
    }
}
