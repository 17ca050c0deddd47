/*
 * Runs the start menu. Start records where three level buttons sit, wires the close, play, ad and
 * level-one buttons, and re-enables levels two to four whose LevelOpen key in PlayerPrefs holds 6,
 * the value PurchaseProcess.PurchaseLevel writes. Every route into a level ends in the static
 * PlayGame, which sets GameStart.level before loading build index 1, so the next scene can read
 * the chosen level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour {
    #region Public
    public Transform SM;
    public Transform LC;
    public Transform L1;
    public Transform L2;
    public Transform L3;
    public Transform L4;
    public Transform Close;
    public Transform P1;
    public Transform P2;
    public Transform P3;
    public static Menu instance;
    public GameObject unLockText;
    public GameObject blackBG;
    #endregion
    #region Private
    /// <summary>
    /// These are captured in Start before any tween runs, so ClosePlay can move the buttons back to
    /// where the layout placed them.
    /// </summary>
    private Vector3 raw1, raw2, raw3;
    #endregion
    void Start() {
        raw1 = L1.transform.position;
        raw2 = L2.transform.position;
        raw3 = L3.transform.position;

        instance = this;
        unLockText.transform.Find("Close").GetComponent<Button>().onClick.AddListener(() => {
            unLockText.SetActive(false);
        });
        Close.GetComponent<Button>().onClick.AddListener(() => {
            ClosePlay();
        });
        L1.GetComponent<Button>().onClick.AddListener(() => {
            PlayGame(1);
        });
        // Only an exact 6 counts. A missing key reads as 0, which leaves the button on its scene
        // listener with its Buy overlay showing.
        if (PlayerPrefs.GetInt("LevelOpen2") == 6) UnlockLevel2();
        if (PlayerPrefs.GetInt("LevelOpen3") == 6) UnlockLevel3();
        if (PlayerPrefs.GetInt("LevelOpen4") == 6) UnlockLevel4();
        SM.Find("Play").GetComponent<Button>().onClick.AddListener(() =>
        {
            ClickPlay();
        });
        SM.Find("ADS").GetComponent<Button>().onClick.AddListener(PurchaseProcess.BuyAD);
    }

    public static void PlayGame(int le) {
        SoundsManager.PlaySound_Pick();
        GameStart.level = le;
        SceneManager.LoadScene(1);
    }

    public void ClickPlay() {
        int temp = PlayerPrefs.GetInt("Level");
        // A saved 0, which is also what GetInt returns for an unset key, starts level 1. Any other
        // value, e.g. 3, is passed through unchanged.
        temp = temp == 0 ? 1 : temp;
        PlayGame(temp);
    }

    public void ClosePlay() {
        Close.gameObject.SetActive(false);
        L1.transform.DOMove(raw1,0.4f);
        L2.transform.DOMove(raw2, 0.4f);
        // Only L3's tween gets the callback. All three tweens share the 0.4 s duration, so the
        // menu swap happens as they finish together.
        L3.transform.DOMove(raw3, 0.4f).OnComplete(()=> {
            LC.gameObject.SetActive(false);
            SM.gameObject.SetActive(true);
            blackBG.SetActive(false);
        });
                   SoundsManager.PlaySound_Back();
    }

    public void UnlockLevel2() {
        // Clearing first drops whatever listener the locked button had, so a click reaches only
        // PlayGame.
        L2.GetComponent<Button>().onClick.RemoveAllListeners();
        L2.GetComponent<Button>().onClick.AddListener(()=> {
            PlayGame(2);
        });
        L2.Find("Buy").gameObject.SetActive(false);
    }
    public void UnlockLevel3() {
        L3.GetComponent<Button>().onClick.RemoveAllListeners();
        L3.GetComponent<Button>().onClick.AddListener(() => {
            PlayGame(6);
        });
        L3.Find("Buy").gameObject.SetActive(false);
    }

    public void UnlockLevel4() {
        L4.GetComponent<Button>().onClick.RemoveAllListeners();
        L4.GetComponent<Button>().onClick.AddListener(() => {
            PlayGame(4);
        });
        L4.Find("Buy").gameObject.SetActive(false);
    }
}
