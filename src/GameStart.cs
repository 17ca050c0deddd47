using UnityEngine;

/// <summary>
/// Start of the game scene: loads the main scene of the chosen level, named "L" + level, under Mains.
/// </summary>
public class GameStart : MonoBehaviour
{
    // Set by Menu before scene 1 loads and read by every level script.
    public static int level;

    void Start()
    {
        PanelManager.GetInstance().Load(string.Empty, "L" + level, PanelManager.mainRoot);
    }
}
