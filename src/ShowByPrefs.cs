/*
 * On each enable, sets tar active to the active field when the named PlayerPrefs int is 6.
 * Otherwise, including when the key is unset, tar gets the opposite state.
 */
using UnityEngine;

public class ShowByPrefs : MonoBehaviour {
    public string prefabsName;
    public bool active;
    public GameObject tar;
    private void OnEnable() {
        if (PlayerPrefs.GetInt(prefabsName) == 6) {
            if (tar != null)
                tar.SetActive(active);
        }
        else {
            if (tar != null)
                tar.SetActive(!active);
        }
    }
}
