/*
 * An info box with an empty Init; a click pops the top UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using NetMessage;

public class UI_LuckyBoxInfoMessageBox : UIBase
{
	public void Init()
	{
	}

	public void OnClick()
	{
		UIManager.Instance.Pop(true);
	}
}
