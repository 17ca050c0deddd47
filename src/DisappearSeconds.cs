/*
 * Fades out a UI Image or Text, chosen by IsText, and then destroys or deactivates it, chosen by
 * IsDestory. This happens either on click or, with DisappearByMyself, by itself each time the
 * object is enabled. Awake stores the starting colour and OnEnable restores it, so an object
 * hidden after a fade comes back visible. An accepted click can also record a step and show or
 * destroy objects under a scene in PanelManager.mainRoot. The clip ac plays on enable when
 * acPlayOnEnable is set, and on click otherwise.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DisappearSeconds : MonoBehaviour, IPointerClickHandler
{
	public string UsingName = string.Empty;

	public bool FadeOrNot;

	public bool DisappearByMyself;

	public float SecondsToDisappear = 1f;

	public float DisappearMyselfTime = 3f;

	public float fadeNums = 0.8f;

	public AudioClip ac;

	public bool acPlayOnEnable = true;

	public bool IsText;

	public bool IsDestory = true;

	public string stepAdd;

	public string sceneName;

	public string openPath;

	public string closePath;

	private Color normalColor;

	/// <summary>
	/// Set only after a click passes the UsingName check, so rejected clicks can still be followed
	/// by a valid one.
	/// </summary>
	private bool click;

	private void Awake()
	{
		if (!this.IsText)
		{
			this.normalColor = GetComponent<Image>().color;
		}
		else
		{
			this.normalColor = GetComponent<Text>().color;
		}
	}

	private void Start()
	{
		if (this.FadeOrNot)
		{
			// Looping fade pulses alpha between the current value and fadeNums on the Image, or on
			// the Text when IsText is set.
			GetComponent<Graphic>().DOFade(this.fadeNums, 1f).SetLoops(-1);
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (this.click)
		{
			return;
		}
		// When UsingName is set, the click counts only while that tool is the one in use.
		if (!string.IsNullOrEmpty(this.UsingName) && Tools.GetUsingName() != this.UsingName)
		{
			return;
		}
		if (!this.acPlayOnEnable)
		{
			SoundsManager.PlayAClicp(this.ac);
		}
		// With DisappearByMyself set, the click starts no fade, because OnEnable already did, but
		// the step and the path changes below still apply.
		if (!this.DisappearByMyself)
		{
			if (this.IsDestory)
			{
				if (!this.IsText)
				{
					GetComponent<Image>().DOFade(0f, this.SecondsToDisappear).OnComplete(delegate
					{
						// If the object was deactivated during the fade, it is kept rather than
						// destroyed.
						if (gameObject.activeInHierarchy)
						{
							Destroy(gameObject);
						}
					});
				}
				else
				{
					GetComponent<Text>().DOFade(0f, this.SecondsToDisappear).OnComplete(delegate
					{
						if (gameObject.activeInHierarchy)
						{
							Destroy(gameObject);
						}
					});
				}
			}
			else if (!this.IsText)
			{
				GetComponent<Image>().DOFade(0f, this.SecondsToDisappear).OnComplete(delegate
				{
					gameObject.SetActive(false);
				});
			}
			else
			{
				GetComponent<Text>().DOFade(0f, this.SecondsToDisappear).OnComplete(delegate
				{
					gameObject.SetActive(false);
				});
			}
		}
		if (!string.IsNullOrEmpty(this.stepAdd))
		{
			Steps.AddStep(this.stepAdd);
		}
		if (!string.IsNullOrEmpty(this.sceneName))
		{
			if (!string.IsNullOrEmpty(this.openPath))
			{
				// The scene name and path are joined into one Find path. closePath is always
				// destroyed, whatever IsDestory says.
				PanelManager.mainRoot.Find(this.sceneName + "/" + this.openPath).gameObject.SetActive(true);
			}
			if (!string.IsNullOrEmpty(this.closePath))
			{
				Destroy(PanelManager.mainRoot.Find(this.sceneName + "/" + this.closePath).gameObject);
			}
		}
		this.click = true;
	}

	private void OnEnable()
	{
		if (!this.IsText)
		{
			// Restoring the colour first means each fade starts from the original alpha, not from
			// the transparent state a previous fade left.
			GetComponent<Image>().color = this.normalColor;
		}
		else
		{
			GetComponent<Text>().color = this.normalColor;
		}
		if (this.DisappearByMyself)
		{
			if (this.IsDestory)
			{
				if (!this.IsText)
				{
					// For example, with DisappearMyselfTime 3 the graphic reaches alpha 0 three
					// seconds after each enable.
					GetComponent<Image>().DOFade(0f, this.DisappearMyselfTime).OnComplete(delegate
					{
						if (gameObject.activeInHierarchy)
						{
							Destroy(gameObject);
						}
					});
				}
				else
				{
					GetComponent<Text>().DOFade(0f, this.DisappearMyselfTime).OnComplete(delegate
					{
						if (gameObject.activeInHierarchy)
						{
							Destroy(gameObject);
						}
					});
				}
			}
			else if (!this.IsText)
			{
				GetComponent<Image>().DOFade(0f, this.DisappearMyselfTime).OnComplete(delegate
				{
					gameObject.SetActive(false);
				});
			}
			else
			{
				GetComponent<Text>().DOFade(0f, this.DisappearMyselfTime).OnComplete(delegate
				{
					gameObject.SetActive(false);
				});
			}
		}
		if (this.ac != null && this.acPlayOnEnable)
		{
			SoundsManager.PlayAClicp(this.ac);
		}
	}
}
