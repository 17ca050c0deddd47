/*
 * Instantiates the Resources prefab named loadName under pa, keeping its local transform values.
 */
using UnityEngine;

public class ClickToCreateABM : MonoBehaviour
{
    public Transform pa;
    public string loadName;
    public void ClickToLoadAsset()
    {
        Instantiate(Resources.Load<GameObject>(loadName), pa,false);
    }
}
