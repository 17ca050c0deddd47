/*
 * Passes the level. While GameStart.level is below 5, it increments the level, saves it under the
 * Level pref and starts that level; otherwise it returns to the menu. Unless PJ is 6, levels 1, 3
 * and 5 first show a PJPanel whose Yes and No both pass the level. Yes also calls UIDO.ToPJ and
 * sets PJ to 6, so the panel stops appearing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelThrough : MonoBehaviour
{
    public float delayTime = 0.5f;
    public void LevelPass()
    {
        if (GameStart.level < 5)
        {
            GameStart.level++;
            PlayerPrefs.SetInt("Level", GameStart.level);
            Menu.PlayGame(PlayerPrefs.GetInt("Level"));
        }
        else
        {
            new UIDO().BackToMenu();
        }

    }
    void Start()
    {
        if (PlayerPrefs.GetInt("PJ")!=6)
        {
            if (GameStart.level==1|| GameStart.level == 3|| GameStart.level == 5)
            {
                GameObject obj = PanelManager.GetInstance().Load(string.Empty, "PJPanel", PanelManager.GetInstance().panel);
                obj.transform.Find("Yes").GetComponent<Button>().onClick.AddListener(() => {
                    UIDO.ToPJ();
                    PlayerPrefs.SetInt("PJ", 6);
                    LevelPass();
                });
                obj.transform.Find("No").GetComponent<Button>().onClick.AddListener(LevelPass);
                return;
        }
    }
        // Without the panel, the level passes after delayTime seconds.
        Invoke("LevelPass", delayTime);

    }


}
