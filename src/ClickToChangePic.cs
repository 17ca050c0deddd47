/*
 * Picture tile for a PictureKeyDoor. A click on the object named SwitchButton asks the door to try
 * opening. A click on any other tile reports that tile to the door through ClickThePicture.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClickToChangePic : MonoBehaviour, IPointerClickHandler
{
    private PictureKeyDoor _parent;
    [HideInInspector]
    public int pictureID = 0;

    public void ChangeSprite(Sprite s)
    {
        GetComponent<Image>().sprite = s;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (name == "SwitchButton")
        {
            _parent.TryToOpen();
        }
        else
        {
            _parent.ClickThePicture(this);
        }
    }

    /// <summary>
    /// With a null sprite only the door link is set, and the image and pictureID stay as they were.
    /// </summary>
    public void Sets(PictureKeyDoor parent, Sprite sp, int id)
    {
        _parent = parent;
        if (sp == null)
        {
            return;
        }
        GetComponent<Image>().sprite = sp;
        pictureID = id;
    }
}
