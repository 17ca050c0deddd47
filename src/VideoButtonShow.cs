/*
 * Shows or hides its own object to follow UnityAD.adReady, polling after 1s and then every 5s. It
 * only toggles when the state differs.
 */
using UnityEngine;

public class VideoButtonShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
        InvokeRepeating("CheckReadyOrNot",1,5);
	}
	
    void CheckReadyOrNot()
    {
        if (UnityAD.adReady)
        {
            if (!this.gameObject.activeInHierarchy)
            {
                this.gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.gameObject.activeInHierarchy)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
	
}
