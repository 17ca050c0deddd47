/*
 * Runs a 6×6 sliding-block puzzle. usingArry records which piece name sits in each cell, and cell
 * (x, y) is placed at dis1 plus x and y cell widths. ChooseTransForm selects a piece, and each
 * Move method slides it one way as far as empty cells allow, updating the grid and tweening the
 * piece there. When a tween ends, CheckIfRight tests for R at (0,0), Y at (5,5), G at (3,4) and B
 * at (5,2).
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class M4Game : MonoBehaviour
{

    public Transform dis1;
    public Transform dis2;
    public Transform R;
    public Transform G;
    public Transform B;
    public Transform Y;

    /// <summary>
    /// Cell width, measured from dis1 to dis2, so those two markers must sit one cell apart.
    /// </summary>
    private float distance;
    /// <summary>
    /// Indexed [x, y]. An empty string marks a free cell, and a piece's GameObject name marks an
    /// occupied one.
    /// </summary>
    string[,] usingArry = new string[6, 6];

    /// <summary>
    /// The selected piece; every Move method does nothing while it is null.
    /// </summary>
    private Transform choosingTr;

    public GameObject open;
    public GameObject close;

    public string sceneName;
    public string openPath;
    public string closePath;

    // Use this for initialization
    void Start()
    {
        distance = Vector2.Distance(dis1.position, dis2.position);
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                usingArry[i, j] = string.Empty;
            }
        }
        // The starting layout. The pieces' scene positions must match these cells, because moves
        // are computed from the grid alone.
        usingArry[1, 4] = "R";
        usingArry[1, 2] = "G";
        usingArry[2, 1] = "Y";
        usingArry[5, 3] = "B";
    }
    void MoveToPosition(int x, int y)
    {
        // Clearing the piece's old cell before writing the new one keeps its name in a single
        // cell.
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (usingArry[i, j] == choosingTr.name)
                    usingArry[i, j] = string.Empty;
            }
        }
        // The grid changes at once, while the win check waits for the 0.2 s tween. E.g. distance
        // 1.5 and cell (2, 3) land at dis1 + (3, 4.5).
        choosingTr.DOMove((Vector2)dis1.position + new Vector2(x * distance, y * distance), 0.2f).OnComplete(CheckIfRight);
        usingArry[x, y] = choosingTr.name;
    }
    void CheckIfRight()
    {
        if (usingArry[0, 0] == "R" && usingArry[5, 5] == "Y" && usingArry[3, 4] == "G" && usingArry[5, 2] == "B")
        {
            // open and close are optional. The scene paths resolve under mainRoot/sceneName, with
            // openPath shown and closePath destroyed.
            if (open != null)
            {
                open.SetActive(true);
            }

            if (!string.IsNullOrEmpty(sceneName))
            {
                if (!string.IsNullOrEmpty(openPath))
                {
                    PanelManager.mainRoot.Find(sceneName + "/" + openPath).gameObject.SetActive(true);
                }
                if (!string.IsNullOrEmpty(closePath))
                {
                    Destroy(PanelManager.mainRoot.Find(sceneName + "/" + closePath).gameObject);
                }
            }

            if (close != null)
            {
                Destroy(close);
            }
        }

    }

    /// <summary>
    /// Scans for the selected piece's cell and returns its x when x is true, otherwise its y. It
    /// returns 0 if the name is not on the grid.
    /// </summary>
    int GetChoosingXorY(bool x)
    {
        int num = 0;
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (usingArry[i, j] == choosingTr.name)
                {
                    if (x)
                    {
                        num = i;
                    }
                    else
                    {
                        num = j;
                    }

                }

            }
        }
        return num;
    }
    public void MoveRight()
    {
        if (choosingTr != null)
        {
            int x = GetChoosingXorY(true);
            int y = GetChoosingXorY(false);
            int a = x;
            // Walks towards x = 5, skipping the piece's own cell, remembering the furthest empty
            // cell and stopping at another piece. E.g. from (1, 4) with a piece at (4, 4), it
            // lands at (3, 4).
            for (int i = x; i < 6; i++)
            {
                if (usingArry[i, y] == string.Empty)
                {
                    a = i;
                }
                else if (usingArry[i, y] != choosingTr.name)
                {
                    break;
                }
            }
            MoveToPosition(a, y);
        }



    }
    public void MoveLeft()
    {
       

        if (choosingTr != null)
        {
            int x = GetChoosingXorY(true);
            int y = GetChoosingXorY(false);
            int a = x;
            
            // Same scan towards x = 0. If the neighbour is occupied, the piece tweens to its
            // current cell, and the win check still runs.
            for (int i = x; i >=0; i--)
            {
                if (usingArry[i, y] == string.Empty)
                {
                    a = i;
                }
                else if (usingArry[i, y] != choosingTr.name)
                {
                    break;
                }
            }
            MoveToPosition(a, y);
        }
    }
    public void MoveUp()
    {
        if (choosingTr != null)
        {
            int x = GetChoosingXorY(true);
            int y = GetChoosingXorY(false);
            int a = y;
            // Up is increasing y, which matches world up because positions add y times distance to
            // dis1.
            for (int i = y; i < 6; i++)
            {
                if (usingArry[x, i] == string.Empty)
                {
                    a = i;
                }
                else if (usingArry[x, i] != choosingTr.name)
                {
                    break;
                }
            }
            MoveToPosition(x, a);
        }
    }
    public void MoveDown()
    {
        if (choosingTr != null)
        {
            int x = GetChoosingXorY(true);
            int y = GetChoosingXorY(false);
            int a = y;
            // Scans towards y = 0 by the same rules as the other moves.
            for (int i = y; i >=0; i--)
            {
                if (usingArry[x, i] == string.Empty)
                {
                    a = i;
                }
                else if (usingArry[x, i] != choosingTr.name)
                {
                    break;
                }
            }
            MoveToPosition(x, a);
        }
    }


    /// <summary>
    /// Child 0 of each piece is its selection highlight: the previous piece's is hidden before the
    /// new one's is shown, so every piece needs at least one child.
    /// </summary>
    public void ChooseTransForm(Transform tr)
    {
        if (choosingTr != null)
        {
            choosingTr.GetChild(0).gameObject.SetActive(false);
        }
        choosingTr = tr;
        choosingTr.GetChild(0).gameObject.SetActive(true);

    }
}
