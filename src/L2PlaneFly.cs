/*
 * Plays a one-off flight: the plane tilts 20 degrees and back, moves to p1 then p2, and shrinks to
 * 0.2 scale over 2.4 s. Then finalPlane is shown and the plane and both waypoints are destroyed.
 */
using DG.Tweening;
using UnityEngine;

public class L2PlaneFly : MonoBehaviour {
    public Transform p1;
    public Transform p2;
    public Transform finalPlane;
    // Use this for initialization

    void Start () {
        transform.DORotate(new Vector3(0, 0, transform.rotation.eulerAngles.z - 20), 0.8f).OnComplete(
            () => transform.DORotate(new Vector3(0, 0, transform.rotation.eulerAngles.z + 20), 1.2f));
        // SetEase applies to the first leg only. The two 1.2 s legs add up to the 2.4 s scale
        // tween, so the cleanup runs as the plane reaches p2.
        transform.DOMove(p1.position, 1.2f).OnComplete(()=>transform.DOMove(p2.position,1.2f)).SetEase(Ease.OutBack);

        transform.DOScale(0.2f, 2.4f).OnComplete(()=> {
            finalPlane.gameObject.SetActive(true);
            Destroy(p2.gameObject);
            Destroy(p1.gameObject);
            Destroy(gameObject);
        });
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
