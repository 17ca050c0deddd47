using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ButtonRotaeManage : MonoBehaviour {
    public Button btn1;
    public Button btn2;
    public Transform rotationTar;
    public float rotateAngle = 90;
    // Use this for initialization
    void Start ()
    {
        btn1.onClick.AddListener(() =>
        {
            // Each button stays disabled until its own 0.2 s turn completes, and a turn still
            // running from the other button is completed first, so no turn starts from a
            // mid-tween angle.
            btn1.interactable = false;
            rotationTar.DOKill(true);
            rotationTar.DORotate(new Vector3(0, 0, rotationTar.rotation.eulerAngles.z + rotateAngle), 0.2f).OnComplete(()=> { btn1.interactable = true; })   ;
        });
        btn2.onClick.AddListener(() =>
        {
            btn2.interactable = false;
            rotationTar.DOKill(true);
            rotationTar.DORotate(new Vector3(0, 0, rotationTar.rotation.eulerAngles.z - rotateAngle), 0.2f).OnComplete(() => { btn2.interactable = true; });
        });
    }
}
