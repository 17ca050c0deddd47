/*
 * Plays a scripted conversation with DOTween. Set_Order_Contents has to supply the lines, the
 * speaker index for each line and the end-of-dialogue objects before Start runs, because Start
 * reads them straight away. Start stores each character's home position and fades the mask in.
 * Speaking then moves the speaker to posA (index 0) or posB (any other index) and types the line.
 * Clicks switch on speaking: during typing, FinishSpeak skips to the finished line; after it,
 * NextSpeak moves on. After the last line, EndSpeak fades out, shows or destroys the listed
 * objects and destroys this object.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DialogueControl : MonoBehaviour, IPointerClickHandler
{
	public List<Transform> characters;

	public Transform contentMask;

	public Transform posA;

	public Transform posB;

	public Text dialogueContent;

	public Text continueText;

	private List<Vector3> rawPositions;

	private List<string> contents;

	/// <summary>
	/// order[i] is the index in characters of whoever speaks contents[i], so it needs at least as
	/// many entries as contents.
	/// </summary>
	private List<int> order;

	/// <summary>
	/// Holds the character currently at the speaking spot, so NextSpeak can walk it back home.
	/// </summary>
	private int speakingIndex;

	private int dialogueNum;

	/// <summary>
	/// While true, clicks are ignored, which keeps the fade-out from being interrupted.
	/// </summary>
	private bool ending;

	private bool speaking;

	private List<GameObject> open;

	private List<GameObject> close;

	public void Set_Order_Contents(List<string> contents, List<int> order, List<GameObject> open, List<GameObject> close)
	{
		this.contents = contents;
		this.order = order;
		this.open = open;
		this.close = close;
	}

	private void Start()
	{
		// An empty dialogue stops here instead of failing on index 0 in Speaking.
		if (this.contents.Count <= 0 || this.order.Count <= 0)
		{
			Debug.Log("empty string or order");
			return;
		}
		this.rawPositions = new List<Vector3>();
		for (int i = 0; i < this.characters.Count; i++)
		{
			this.rawPositions.Add(this.characters[i].position);
		}
		this.StartSpeak();
		this.speaking = true;
	}

	private void StartSpeak()
	{
		this.speakingIndex = 0;
		this.dialogueNum = 0;
		Image image = this.contentMask.GetComponent<Image>();
		image.DOFade(1f, 1f).OnComplete(delegate
		{
			this.Speaking(0);
		});
	}

	private void Speaking(int contentIndex)
	{
		this.speaking = true;
		this.speakingIndex = this.order[contentIndex];
		string content = this.contents[contentIndex];
		Transform place = (this.order[contentIndex] != 0) ? this.posB : this.posA;
		this.characters[this.order[contentIndex]].DOMove(place.position, 0.4f).OnComplete(delegate
		{
			// Typing takes 0.1 s per character, so a 30-character line types out over 3 s.
			this.dialogueContent.DOText(content, content.Length * 0.1f).SetEase(Ease.Linear).OnComplete(delegate
			{
				this.continueText.gameObject.SetActive(true);
				this.continueText.DOKill();
				this.continueText.text = string.Empty;
				// The prompt retypes ">>>>>>" every 2 s and loops forever (-1) until NextSpeak or
				// FinishSpeak kills it.
				this.continueText.DOText(">>>>>>", 2f).SetEase(Ease.Linear).SetLoops(-1);
				this.speaking = false;
			});
		});
	}

	private void FinishSpeak()
	{
		// Every tween is killed and every character is reset home, and only then is the current
		// speaker placed directly at its spot, so the screen matches what Speaking would end with.
		this.dialogueContent.DOKill();
		this.speakingIndex = this.order[this.dialogueNum];
		for (int i = 0; i < this.characters.Count; i++)
		{
			this.characters[i].DOKill();
			this.characters[i].position = this.rawPositions[i];
		}
		Transform place = (this.order[this.dialogueNum] != 0) ? this.posB : this.posA;
		this.characters[this.order[this.dialogueNum]].position = place.position;
		this.dialogueContent.text = this.contents[this.dialogueNum];
		this.speaking = false;
		this.continueText.gameObject.SetActive(true);
		this.continueText.DOKill();
		this.continueText.text = string.Empty;
		this.continueText.DOText(">>>>>>", 2f).SetEase(Ease.Linear).SetLoops(-1);
	}

	private void NextSpeak()
	{
		this.dialogueContent.DOKill();
		this.continueText.DOKill();
		this.continueText.gameObject.SetActive(false);
		this.dialogueContent.text = string.Empty;
		this.dialogueNum++;
		if (this.dialogueNum >= this.contents.Count)
		{
			this.EndSpeak();
			return;
		}
		for (int i = 0; i < this.characters.Count; i++)
		{
			this.characters[i].DOKill();
		}
		this.speaking = true;
		// When the speaker changes, the previous one walks back home before the next line starts.
		if (this.order[this.dialogueNum - 1] != this.order[this.dialogueNum])
		{
			// speakingIndex still holds the previous speaker here, because Speaking has not yet
			// updated it.
			this.characters[this.speakingIndex].DOMove(this.rawPositions[this.speakingIndex], 0.4f).OnComplete(delegate
			{
				this.Speaking(this.dialogueNum);
			});
		}
		else
		{
			this.Speaking(this.dialogueNum);
		}
	}

	public void EndSpeak()
	{
		this.ending = true;
		for (int i = 0; i < this.characters.Count; i++)
		{
			this.characters[i].DOKill();
			this.characters[i].position = this.rawPositions[i];
		}
		this.dialogueContent.gameObject.SetActive(false);
		Image ima = this.contentMask.GetComponent<Image>();
		// The mask colour before the fade is saved and restored afterwards, so the hidden mask
		// keeps its opaque colour.
		Color rawContentColor = ima.color;
		ima.DOFade(0f, 0.4f).OnComplete(delegate
		{
			// The lists are applied only after the fade ends, and the close objects are destroyed
			// rather than hidden.
			if (this.open.Count > 0)
			{
				foreach (GameObject openTar in this.open)
				{
					openTar.SetActive(true);
				}
			}
			if (this.close.Count > 0)
			{
				foreach (GameObject closeTar in this.close)
				{
					Destroy(closeTar);
				}
			}
			ima.color = rawContentColor;
			ima.gameObject.SetActive(false);
			this.ending = false;
			Destroy(gameObject);
		});
	}

	/// <summary>
	/// Works like the fade callback in EndSpeak but skips null entries and leaves this object
	/// alone.
	/// </summary>
	private void EndToShowOrHide()
	{
		if (this.open.Count > 0)
		{
			foreach (GameObject openTar in this.open)
			{
				if (openTar != null)
				{
					openTar.SetActive(true);
				}
			}
		}
		if (this.close.Count > 0)
		{
			foreach (GameObject closeTar in this.close)
			{
				if (closeTar != null)
				{
					Destroy(closeTar);
				}
			}
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		Debug.Log("click");
		if (!this.ending)
		{
			if (!this.speaking)
			{
				this.NextSpeak();
				Debug.Log("next");
			}
			else
			{
				this.FinishSpeak();
			}
		}
	}
}
