/*
 * Displays a sequence of Conversation entries in a dialog box, typing each entry's text one
 * character every textSpeed seconds beside its speaker name and picture. StartConversation
 * launches two coroutines that share dialogCount and the flags: StartDialog types the current
 * entry, while WaitForInput polls the Jump button to finish typing early, advance, or close after
 * the last entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIDialogController : MonoBehaviour
{
	
	public Image autorFrame;
	public Image autorFrame_Frame;

	public GameObject dialogBox;

	public Text autor;
	public Text dialog;

	public float textSpeed;
	
	private bool runningConversation = false;

	private Conversation[] Conversations;

	private bool RushDialog = false;
	private int dialogCount = 0;
	private bool _dialogActive = false;
	private bool activeInput = true;
	
	
	public bool DialogActive
	{
		get { return _dialogActive; }
	}

	public void StartConversation(Conversation [] conversation)
	{
		_dialogActive = true;
		dialogCount = 0;
		activeInput = true;
		dialogBox.SetActive(true);
		autor.gameObject.SetActive(true);
		autorFrame.gameObject.SetActive(true);
		autorFrame_Frame.gameObject.SetActive(true);
		dialog.gameObject.SetActive(true);
		Conversations = conversation;
		// Both coroutines are started by name so that CloseDialogScreen can stop them with the
		// string overload of StopCoroutine.
		StartCoroutine("StartDialog");
		StartCoroutine("WaitForInput");
	}


	public IEnumerator StartDialog()
	{
		runningConversation = true;
		dialog.text = string.Empty;
		autor.text = Conversations[dialogCount].autor;
		autorFrame.sprite = Conversations[dialogCount].autorPic;
		int charPos = 0;
		// An empty dialog string skips the loop, so that entry finishes at once with no text.
		while (charPos < Conversations[dialogCount].dialog.Length)
		{
			dialog.text += Conversations[dialogCount].dialog[charPos];
			charPos++;
			// RushDialog is checked after appending, so at least one character shows before the
			// full text replaces it.
			if (RushDialog)
			{
				dialog.text = Conversations[dialogCount].dialog;
				break;
			}
			
			yield return new WaitForSeconds(textSpeed);
			
		}
		RushDialog = false;
		runningConversation = false;
		yield break;
	}

	public IEnumerator WaitForInput()
	{
		while(true)
		{
			// activeInput is cleared on each press and set again only on release, so holding Jump
			// acts once.
			if (Input.GetButtonDown("Jump") && activeInput)
			{
				activeInput = false;
				if (runningConversation)
				{
					RushDialog = true;
				}
				else
				{
					// With 3 entries, a press after the third sets dialogCount to 3, which closes
					// the dialog.
					dialogCount++;
					if (dialogCount < Conversations.Length)
					{
						StartCoroutine("StartDialog");
					}
					else
					{
						
						CloseDialogScreen();
					}
				}
			}

			if (Input.GetButtonUp("Jump"))
			{
				activeInput = true;
			}
			
			yield return null;
		}
	}

	public void CloseDialogScreen()
	{
		StopCoroutine("WaitForInput");
		StopCoroutine("StartDialog");
		autor.text = string.Empty;
		dialog.text = string.Empty;
		autor.gameObject.SetActive(false);
		autorFrame.gameObject.SetActive(false);
		autorFrame_Frame.gameObject.SetActive(false);
		dialog.gameObject.SetActive(false);
		dialogBox.SetActive(false);
		_dialogActive = false;
		GameController.Instance.EnablePlayer(true);
	}
}
