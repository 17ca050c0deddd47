/*
 * Colour cell for a ColorKeyDoor. Each click moves x to the next colour in the palette given to
 * AddClickToColor, paints the Image with it and then calls the door's OpenDoor.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClickToChangeColor : MonoBehaviour, IPointerClickHandler
{
    private ColorKeyDoor parent;
    private Color[] colors;
    [HideInInspector]
    public int x = 0;

    public void OnPointerClick(PointerEventData eventData)
    {
        // With a three-colour palette, x goes 1, 2, 0. Because x starts at 0, the first click
        // shows colors[1].
        x++;
        if (x>= colors.Length)
        {
            x = 0;
        }
        GetComponent<Image>().color = colors[x];
        parent.OpenDoor();
    }

    public void Sets(ColorKeyDoor parent,Color[] colors)
    {
        this.parent = parent;
        this.colors = colors;
    }

    public static void AddClickToColor(GameObject go,ColorKeyDoor parent,Color[] colors)
    {
        go.AddComponent<ClickToChangeColor>().Sets(parent,colors);
    }
}
