/*
 * Rotating piece of a RotateKeyDoor. Each mouse press turns the object by its set angle about z
 * over 0.1 s. When the turn ends, the piece stores the angle it reached and asks the door to
 * re-read its keys.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 点击进行旋转
/// 需求：
/// 1.点击后进行相应旋转，并且保证旋转位置为正确的角度
/// （1）挂载该组件
/// （2）设置旋转角度
/// 2.该组件具有记忆性，可以传入当前属性，也有可获得的现属性
/// </summary>
public class ClickToRotate : MonoBehaviour
{
    private float angle;
    private RotateKeyDoor parent;
    [HideInInspector]
    public float nowRotate = 160;
    [HideInInspector]
    public bool finish = false;

    void Start()
    {
        // Replaces the Inspector value with the piece's real starting angle, so the first turn
        // starts from where the piece actually is.
        nowRotate = transform.eulerAngles.z;
    }

    public void OnMouseDown()
    {
        if (finish)
        {
            return;
        }
        // Each turn starts from nowRotate, which only updates when a turn completes. eulerAngles.z
        // reads back in the 0 to 360 range, so with angle 90 a piece at 270 then reads 0.
        transform.DORotate(new Vector3(0, 0, nowRotate + angle), 0.1f).OnComplete(() => { nowRotate = transform.eulerAngles.z; parent.UpdateNowKeys(); nowRotate = transform.eulerAngles.z; Debug.Log(name + " " + nowRotate) ; });
    }

    public static void AddClickToRotate(GameObject go,float angle, RotateKeyDoor parent)
    {
        go.AddComponent<ClickToRotate>().SetAngleAndParent(angle, parent);
    }

    public void SetAngleAndParent(float angle, RotateKeyDoor parent)
    {
        this.angle = angle;
        this.parent = parent;
    }
}
