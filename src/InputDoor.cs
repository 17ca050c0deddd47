/*
 * A keypad. Start binds each key object through ClickToInput with its label and colours. InputAKey
 * builds the typed string in nowKey, either freely or only in CorrectText's order. CheckKeys
 * compares that string with CorrectText. On a match with the needed steps met, it records a step,
 * shows or hides objects and can destroy a named tool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InputDoor : MonoBehaviour
{
	public List<GameObject> Keys;

	public List<string> InputText;

	public Text ShowNowText;

	public string CorrectText = string.Empty;

	public int MaxInputLength;

	public bool MustCorrectOrder;

	public Color normalColor = Color.white;

	public Color choosingColor = Color.black;

	public bool rawColor;

	public List<string> Steps_Need;

	private string nowKey = string.Empty;

	public string Steps_Add = string.Empty;

	public string SceneName = string.Empty;

	public List<string> CloseTarsInScene;

	public List<string> OpenTarsInScene;

	public List<GameObject> CloseTars;

	public List<GameObject> OpenTars;

	public bool IsDestory;

	public string destoryToolName;

	private void Start()
	{
		if (this.ShowNowText != null)
		{
			this.ShowNowText.text = this.nowKey;
		}
		// Zero or less makes the limit the length of CorrectText.
		if (this.MaxInputLength <= 0)
		{
			this.MaxInputLength = this.CorrectText.Length;
		}
		for (int i = 0; i < this.Keys.Count; i++)
		{
			// The first key without a label ends the loop, so that key and all later keys get no
			// handler.
			if (i >= this.InputText.Count)
			{
				Debug.Log("InputText.Count Out Of Rang!!!!!");
				return;
			}
			if (this.rawColor)
			{
				// With rawColor, each key uses its own current colour as its normal colour; the
				// field keeps the last key's colour.
				this.normalColor = this.Keys[i].GetComponent<Image>().color;
			}
			ClickToInput.AddClickToInput(this, this.InputText[i], this.Keys[i], this.normalColor, this.choosingColor);
		}
	}

	public virtual void InputAKey(string str)
	{
		if (!this.MustCorrectOrder)
		{
			// Free mode: with CorrectText "123", the keys 1, 2, 3 give a match, and a fourth key
			// makes "1234", which is past the limit, so the input clears and that key is lost.
			this.nowKey += str;
			if (this.nowKey.Length > this.MaxInputLength)
			{
				this.nowKey = string.Empty;
			}
		}
		else if (this.nowKey.Length >= this.CorrectText.Length || str != this.CorrectText.Substring(this.nowKey.Length, 1))
		{
			this.nowKey = string.Empty;
			if (str == this.CorrectText.Substring(0, 1))
			{
				this.nowKey = this.CorrectText.Substring(0, 1);
			}
		}
		else
		{
			this.nowKey += str;
		}
		if (this.ShowNowText != null)
		{
			this.ShowNowText.text = this.nowKey;
		}
		// The check runs after every key, so a match takes effect on the key that completes it.
		this.CheckKeys();
		SoundsManager.PlaySound_Key();
	}

	public void CheckKeys()
	{
		if (this.CorrectText != this.nowKey)
		{
			Debug.Log(this.nowKey + " :  " + this.CorrectText);
			return;
		}
		if (this.Steps_Need.Count > 0 && !Steps.CheckStep(this.Steps_Need))
		{
			// Failing the step check clears the input, so the code has to be typed again once the
			// steps are met.
			this.nowKey = string.Empty;
			if (this.ShowNowText != null)
			{
				this.ShowNowText.text = this.nowKey;
			}
			return;
		}
		if (!string.IsNullOrEmpty(this.Steps_Add))
		{
			Steps.AddStep(this.Steps_Add);
		}
		if (!string.IsNullOrEmpty(this.SceneName))
		{
			if (this.OpenTarsInScene.Count > 0)
			{
				foreach (string path in this.OpenTarsInScene)
				{
					PanelManager.mainRoot.Find(this.SceneName).Find(path).gameObject.SetActive(true);
				}
			}
			if (this.CloseTarsInScene.Count > 0)
			{
				foreach (string path in this.CloseTarsInScene)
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
		if (this.OpenTars.Count > 0)
		{
			foreach (GameObject openTar in this.OpenTars)
			{
				openTar.SetActive(true);
			}
		}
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
		if (!string.IsNullOrEmpty(this.destoryToolName))
		{
			// The tool is looked up by name under Tools.ToolRoot.
			Destroy(Tools.ToolRoot.Find(this.destoryToolName).gameObject);
		}
		Debug.Log("Correct!");
	}
}
