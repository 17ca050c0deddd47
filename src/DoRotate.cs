/*
 * Spins and blinks the first child of a loading indicator. Static methods show or hide the single
 * "Rotating" panel, which hides itself 50 seconds after it was last shown.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DoRotate : MonoBehaviour
{
	private Transform tr;

	private Tweener blink;

	/// <summary>
	/// Static, so every instance and both static methods share one timer and one flag.
	/// </summary>
	private static float endTime;

	private static bool showing;

	private void OnEnable()
	{
		this.tr = transform.GetChild(0);
		this.tr.GetComponent<Image>().color = Color.white;
		this.blink = this.tr.GetComponent<Image>().DOColor(Color.clear, 1f).SetLoops(-1);
	}

	private void Update()
	{
		// The angle comes from Time.time at 50 degrees per second, so it is absolute rather than
		// accumulated per frame.
		this.tr.rotation = Quaternion.Euler(new Vector3(0f, 0f, Time.time * 50f));
		// For example, shown at t = 10, it hides on the first frame after t = 60.
		if (showing && Time.time - endTime > 50f)
		{
			HideRotate();
		}
	}

	public static void ShowRotate()
	{
		GameObject rotating = GameObject.Find("Canvas/Panel/Rotating");
		if (rotating == null)
		{
			rotating = PanelManager.GetInstance().Load(string.Empty, "Rotating", PanelManager.GetInstance().panel);
		}
		rotating.SetActive(true);
		// Renaming keeps the object findable by the same path on later calls.
		rotating.name = "Rotating";
		showing = true;
		endTime = Time.time;
	}

	public static void HideRotate()
	{
		GameObject rotating = GameObject.Find("Canvas/Panel/Rotating");
		if (rotating == null)
		{
			return;
		}
		rotating.SetActive(false);
		showing = false;
	}

	private void OnDisable()
	{
		this.blink.Kill();
	}
}
