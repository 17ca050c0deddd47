/*
 * Sways the object right of its start X by 0 to 0.1 units (PingPong up to 0.5, divided by 5),
 * keeping the start Y and setting Z to 0.
 */
using UnityEngine;

public class NextMain : MonoBehaviour
{

    private float x;
    private float y;

    void Start()
    {
        x = transform.position.x;
        y = transform.position.y;
    }

    /// <summary>
    /// 足迹来回左右动
    /// </summary>
    void Update()
    {
        transform.position = new Vector3(x + Mathf.PingPong(Time.time, 0.5f) / 5, y, 0);
    }
}
