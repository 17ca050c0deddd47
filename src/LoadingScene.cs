/*
 * Shows a spinning wheel and a looping "Loading..." typing tween. After two seconds it starts an
 * asynchronous load of the scene at build index 2.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour {

    public GameObject loading;
    // Use this for initialization
    void Start () {
        StartCoroutine(ClickToStartGame());
    }
     IEnumerator ClickToStartGame()
    {
        GameObject go = transform.Find("Wheel/Wheel").gameObject;
        StartCoroutine(DoRotate10(go.transform));
        transform.Find("Wheel/Text").GetComponent<Text>().DOText("Loading...", 1).SetLoops(-1);
        yield return new WaitForSeconds(2f);
        SceneManager.LoadSceneAsync(2);

    }
    
    IEnumerator DoRotate10(Transform tr)
    {
        Debug.Log(tr.name);
        while (true)
        {
            // Each pass turns to 180 and then 360 degrees on Z, one second each, so the two-second
            // wait matches one full cycle.
            tr.DORotate(new Vector3(0, 0, 180), 1f, RotateMode.Fast).OnComplete(()=> { tr.DORotate(new Vector3(0, 0, 360), 1f, RotateMode.Fast); });
            yield return new WaitForSeconds(2f);
        }
    }
}
