/*
 * Reports whether this object sits near its father transform: it counts as placed when it is
 * closer than 1.2 times the given distance.
 */
using UnityEngine;

public class Children_StackRotate : MonoBehaviour {

    public Transform father;

    /// <summary>
    /// 判断是否位置正确
    /// </summary>
    public bool CheckIfCorrect(float distance)
    {
        return Vector3.Distance(transform.position, father.position) < distance*1.2;
    }
}
