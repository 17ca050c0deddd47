/*
 * Runs a colour puzzle on a set of tiles. Start registers each tile with ClickToChangeColor and
 * gives it a starting colour index. OpenDoor compares the tiles' current indices with
 * correctOrder. When they match and the needed steps are met, it opens or removes the configured
 * objects, and it does this only once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ColorKeyDoor : MonoBehaviour
{
	public Color[] colors;

	public GameObject[] gos;

	public int[] correctOrder;

	public int[] startColor;

	public GameObject CloseTarget;

	public GameObject OpenTarget;

	public bool IsDestory = true;

	public List<string> Step_Need;

	public string Step_Add;

	public string SceneName;

	public string ClosePath;

	public string OpenPath;

	private bool finish;

	private void Start()
	{
		for (int i = 0; i < this.gos.Length; i++)
		{
			GameObject tile = this.gos[i];
			ClickToChangeColor.AddClickToColor(tile, this, this.colors);
			// The tile's x is an index into colors, so startColor needs an entry for every tile,
			// each within the range of colors.
			tile.GetComponent<ClickToChangeColor>().x = this.startColor[i];
			tile.GetComponent<Image>().color = this.colors[this.startColor[i]];
		}
	}

	public void OpenDoor()
	{
		// finish is set after the first success, so later calls do nothing, and that includes the
		// key sound.
		if (this.finish)
		{
			return;
		}
		string log = string.Empty;
		// Only the first correctOrder.Length tiles are checked, by position, so gos needs at least
		// that many entries and any extra tiles are ignored.
		for (int i = 0; i < this.correctOrder.Length; i++)
		{
			log += this.gos[i].GetComponent<ClickToChangeColor>().x + " : " + this.correctOrder[i] + "|";
		}
		Debug.Log(log);
		// The key sound plays on every attempt before the door opens, whether the colours are
		// right or wrong.
		SoundsManager.PlaySound_Key();
		// For example, correctOrder {2,0,1} with tile indices {2,1,1} fails at j = 1 and returns,
		// while {2,0,1} passes.
		for (int j = 0; j < this.correctOrder.Length; j++)
		{
			if (this.gos[j].GetComponent<ClickToChangeColor>().x != this.correctOrder[j])
			{
				return;
			}
		}
		if (this.Step_Need.Count > 0 && !Steps.CheckStep(this.Step_Need))
		{
			return;
		}
		if (!string.IsNullOrEmpty(this.Step_Add))
		{
			Steps.AddStep(this.Step_Add);
		}
		SoundsManager.PlaySound_OpenDoor();
		// The latch is set before the targets are changed, so a failing Find further down still
		// leaves the puzzle marked as solved.
		this.finish = true;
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
		if (this.OpenTarget != null)
		{
			this.OpenTarget.SetActive(true);
		}
		if (!string.IsNullOrEmpty(this.SceneName))
		{
			if (!string.IsNullOrEmpty(this.OpenPath))
			{
				PanelManager.mainRoot.Find(this.SceneName).Find(this.OpenPath).gameObject.SetActive(true);
			}
			if (!string.IsNullOrEmpty(this.ClosePath))
			{
				if (this.IsDestory)
				{
					Destroy(PanelManager.mainRoot.Find(this.SceneName).Find(this.ClosePath).gameObject);
				}
				else
				{
					PanelManager.mainRoot.Find(this.SceneName).Find(this.ClosePath).gameObject.SetActive(false);
				}
			}
		}
	}
}
