/*
 * Shows the level-complete screen each time it is enabled. It plays a sound, calls BackToMain on a
 * UIDO and hides the main back button. It also opens the scene's DoorOpen if present and drops
 * Escape/Texts in with a bounce. On the first enable only, it wires the Back and Next buttons.
 * Finally it stores an unlock value for the following level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EscapeEnable : MonoBehaviour
{
	public string sceneName = string.Empty;

	private void OnEnable()
	{
		SoundsManager.PlaySound_Congratulation();
		// The UIDOs and the button handlers are added on the first enable only, so enabling again
		// stacks no duplicates.
		bool first = GetComponent<UIDO>() == null;
		if (first)
		{
			gameObject.AddComponent<UIDO>();
		}
		GetComponent<UIDO>().BackToMain();
		PanelManager.GetInstance().BackToMain.SetActive(false);
		if (PanelManager.mainRoot.Find(this.sceneName + "/DoorOpen") != null)
		{
			PanelManager.mainRoot.Find(this.sceneName + "/DoorOpen").gameObject.SetActive(true);
		}
		PanelManager.mainRoot.Find(this.sceneName + "/Escape/Texts").DOMoveY(0f, 1f).SetEase(Ease.OutBounce);
		if (first)
		{
			PanelManager.mainRoot.Find(this.sceneName + "/Escape/Texts/Back").GetComponent<Button>().onClick.AddListener(delegate()
			{
				GetComponent<UIDO>().BackToMenu();
			});
			Transform next = PanelManager.mainRoot.Find(this.sceneName + "/Escape/Texts/Next");
			if (next != null)
			{
				next.gameObject.AddComponent<UIDO>().GetComponent<Button>().onClick.AddListener(delegate()
				{
					// Next moves to the following level and loads the scene at build index 1.
					GameStart.level++;
					SceneManager.LoadScene(1);
				});
			}
		}
		// For example, at level 2 this writes the key "LevelOpen3".
		PlayerPrefs.SetInt("LevelOpen" + (GameStart.level + 1), 6);
	}
}
