using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PictureKeyDoor : MonoBehaviour
{
    /// <summary>
    /// you change image!
    /// </summary>
    public List<GameObject> changeTars;
    /// <summary>
    /// change picture
    /// </summary>
    public List<Sprite> pictures;

    public GameObject btnSwitch;

    public List<int> picStartNums;

    /// <summary>
    /// you could finish it !
    /// </summary>
    public string CorrectKey;
    private string _nowKey;

    /// <summary>
    /// Just you need to do this
    /// </summary>
    public List<string> Steps_Need;
    public string Steps_Add;

    /// <summary>
    /// the open tars
    /// </summary>
    public List<GameObject> OpenTars;
    /// <summary>
    /// the close tars
    /// </summary>
    public List<GameObject> CloseTars;
    /// <summary>
    /// close the tars destroy or not
    /// </summary>
    public bool IsDestory=true;
    /// <summary>
    /// open the scene
    /// </summary>
    public string SceneName;
    /// <summary>
    /// paths you want to open
    /// </summary>
    public List<string> PathsOpenTars;
    /// <summary>
    /// paths you want to close or destory
    /// </summary>
    public List<string> PathsCloseTars;
    /// <summary>
    /// All things is Finish
    /// </summary>
    bool isFinished;

    void Start()
    {
        for (int i = 0; i < changeTars.Count; i++)
        {
            // picStartNums must have an entry for every tile, and each value must be a valid index
            // into pictures.
            changeTars[i].AddComponent<ClickToChangePic>().Sets(this,pictures[picStartNums[i]],picStartNums[i]);
        }

        if (btnSwitch!=null)
        {
            btnSwitch.name = "SwitchButton";
            // The switch button also gets a ClickToChangePic component and is passed no sprite and
            // id 0.
            btnSwitch.AddComponent<ClickToChangePic>().Sets(this, null, 0);
        }
    }
    public void ClickThePicture(ClickToChangePic child)
    {
        if (isFinished)
        {
            return;
        }

        child.pictureID++;
        // Picture ids wrap around, so clicking the last picture goes back to the first.
        if (child.pictureID >= pictures.Count)
        {
            child.pictureID = 0;
        }
        child.ChangeSprite(pictures[child.pictureID]);

        SoundsManager.PlaySound_Key();


        // Without a switch button every click checks the answer; with one, the check waits for
        // TryToOpen.
        if (btnSwitch==null)
        {
            TryToOpen();
        }

    }

    public void TryToOpen()
    {
        //if you haven't has step need you couldn't do it !
        if (Steps_Need.Count > 0 && !Steps.CheckStep(Steps_Need))
            return;

        _nowKey = string.Empty;
        foreach (var i in changeTars)
        {
            // The key joins picture ids with no separator, so ten or more pictures make the key
            // ambiguous.
            _nowKey += i.GetComponent<ClickToChangePic>().pictureID.ToString();
        }
        if (_nowKey != CorrectKey)
            return;

        if (!string.IsNullOrEmpty(Steps_Add))
            Steps.AddStep(Steps_Add);

        ShowAndHide.ShowHide(SceneName, PathsCloseTars, PathsOpenTars, OpenTars, CloseTars,IsDestory);

        SoundsManager.PlaySound_OpenDoor();

        // Once finished, further picture clicks are ignored.
        isFinished = true;
    }
}
