/*
 * On each enable, sets the background sprite from the saved Level pref. Levels 0 and 1 both show
 * imas[0], and levels 2 to 6 show imas[level - 1]; any other value leaves the sprite unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuStartBG : MonoBehaviour {
    public Sprite[] imas;

    private void OnEnable()
    {

        int num = PlayerPrefs.GetInt("Level");
        switch (num)
        {
            // imas needs at least six entries for level 6; e.g. Level 4 shows imas[3].
            case 0:
                GetComponent<Image>().sprite = imas[num];
                break;
            case 1:
                GetComponent<Image>().sprite = imas[num-1];
                break;
            case 2:
                GetComponent<Image>().sprite = imas[num - 1];
                break;
            case 3:
                GetComponent<Image>().sprite = imas[num - 1];
                break;
            case 4:
                GetComponent<Image>().sprite = imas[num - 1];
                break;
            case 5:
                GetComponent<Image>().sprite = imas[num - 1];
                break;
            case 6:
                GetComponent<Image>().sprite = imas[num - 1];
                break;

        }
    }
}
