/*
 * Acts as a lock on click. It may need a particular held tool and earlier steps. If both checks
 * pass, it counts one tool use, records Step_Add and shows or removes objects, both by path under
 * PanelManager.mainRoot and by direct reference. IsDestory chooses between destroying and
 * deactivating the closed objects; opened objects are always just activated. OnlyOnce turns off
 * further clicks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Door : MonoBehaviour, IPointerClickHandler
{
	public string ToolName;

	public List<string> Step_Need;

	public string Step_Add;

	public GameObject CloseTarget;

	public GameObject OpenTarget;

	public List<GameObject> CloseTars;

	public List<GameObject> OpenTars;

	public string SceneName;

	public List<string> Path_Close;

	public List<string> Path_Open;

	public bool OnlyOnce;

	public bool IsDestory = true;

	public void OnPointerClick(PointerEventData eventData)
	{
		// The sound plays on every click, including ones that fail the checks below.
		SoundsManager.PlaySound_PutOrDoor();
		if (!string.IsNullOrEmpty(this.ToolName))
		{
			if (Tools.GetUsingName() != this.ToolName)
			{
				return;
			}
		}
		if (this.Step_Need.Count > 0 && !Steps.CheckStep(this.Step_Need))
		{
			return;
		}
		if (!string.IsNullOrEmpty(this.ToolName))
		{
			// A use is counted only once the right tool is held and the step check has passed.
			Tools.usingTool.GetComponent<ClickOnTools>().DecreaseUseTims();
		}
		if (!string.IsNullOrEmpty(this.Step_Add))
		{
			Steps.AddStep(this.Step_Add);
		}
		if (!string.IsNullOrEmpty(this.SceneName))
		{
			if (this.Path_Open.Count > 0)
			{
				foreach (string path in this.Path_Open)
				{
					// Open paths are joined with "/" into one Find, while close paths use two
					// Finds; both resolve below SceneName.
					PanelManager.mainRoot.Find(this.SceneName + "/" + path).gameObject.SetActive(true);
				}
			}
			if (this.Path_Close.Count > 0)
			{
				foreach (string path in this.Path_Close)
				{
					if (this.IsDestory)
					{
						Destroy(PanelManager.mainRoot.Find(this.SceneName).Find(path).gameObject);
					}
					else
					{
						PanelManager.mainRoot.Find(this.SceneName).Find(path).gameObject.SetActive(false);
					}
				}
			}
		}
		if (this.OpenTarget != null)
		{
			this.OpenTarget.SetActive(true);
		}
		if (this.CloseTarget != null)
		{
			if (this.IsDestory)
			{
				Destroy(this.CloseTarget);
			}
			else
			{
				this.CloseTarget.SetActive(false);
			}
		}
		// The CloseTars list is handled after the single CloseTarget, and both follow the same
		// IsDestory choice.
		if (this.CloseTars.Count > 0)
		{
			foreach (GameObject closeTar in this.CloseTars)
			{
				if (this.IsDestory)
				{
					Destroy(closeTar);
				}
				else
				{
					closeTar.SetActive(false);
				}
			}
		}
		if (this.OpenTars.Count > 0)
		{
			foreach (GameObject openTar in this.OpenTars)
			{
				openTar.SetActive(true);
			}
		}
		// With raycastTarget off, this Image no longer receives pointer events. Without OnlyOnce,
		// every later valid click repeats all the effects, including another tool use.
		if (this.OnlyOnce)
		{
			GetComponent<Image>().raycastTarget = false;
		}
	}
}
