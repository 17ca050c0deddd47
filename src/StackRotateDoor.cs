/*
 * Runs a rotating-ring puzzle. Start measures the ring radius as the distance from disA to disB
 * and puts a ClickToRotate_Stack on each father. FathersRotateChildren gathers the pieces near the
 * clicked father, turns it by rotateAngle, then asks every piece whether it is placed right. When
 * all pieces are, ShowHide opens the door and later clicks are ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

[System.Serializable]
public class StackRotateDoor : MonoBehaviour {

    public List<Transform>gos;
    public List<Transform>fathers;
    public float rotateAngle;
    public Transform disA;
    public Transform disB;
    private float _maxDistance;
    public List<GameObject> openTars;
    public List<GameObject> closeTars;
    public string sceneName;
    public List<string> path_Close;
    public List<string> path_Open;
    private bool _finish;
    public bool drawC;
    private void Start()
    {
        _maxDistance = Vector3.Distance(disA.position, disB.position);
        for (int i = 0; i < fathers.Count; i++)
        {          
            fathers[i].gameObject.AddComponent<ClickToRotate_Stack>().SetDoor(this);
        }
    }
    public void FathersRotateChildren(Transform father)
    {
        if (_finish)
        {
            return;
        }
        // Raycasts stay off for the 0.15 s turn, so a second click can't start another turn.
        father.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
        for (int i=0;i<gos.Count;i++)
        {
            // A piece within 1.2 radii is reparented so it turns with the father, and snapped to
            // exactly one radius along the same line; for example, with radius 100, a piece 110
            // away moves to 100.
            if (Vector3.Distance(father.position, gos[i].position) < _maxDistance * 1.2)
            {
                gos[i].SetParent(father);
                gos[i].position = father.position - (father.position - gos[i].position).normalized * _maxDistance;
               
            }
        }
        father.DORotate(new Vector3(0, 0, father.rotation.eulerAngles.z + rotateAngle), 0.15f).OnComplete(()=> {
            father.GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
            TryToOpenDoor();
        });
    }
    void TryToOpenDoor()
    {
        if (CheckIfCanOpen())
        {
            ShowAndHide.ShowHide(sceneName, path_Close, path_Open, openTars, closeTars, true);
            _finish = true;
            Debug.Log("Open");
        }
    }
    bool CheckIfCanOpen()
    {
        for (int i = 0; i < gos.Count; i++)
        {
            if (!gos[i].GetComponent<Children_StackRotate>().CheckIfCorrect(_maxDistance))
            {
                return false;
            }
        }
        return true;
    }
}
