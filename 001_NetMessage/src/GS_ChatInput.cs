/*
 * Drives an NGUI input field that either sends chat lines or asks to change chat room, depending
 * on inputType. On submit, chat mode strips NGUI symbols and caps the length. Text starting with
 * "//" is handled as a local command. Any other text goes out through CNetwork, but only when
 * ChatManager's time check allows it. Room mode parses a channel number and either requests a move
 * or posts a notice. AddMessage appends colored lines to textList for display.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/GS Chat Input"), RequireComponent(typeof(UIInput))]
public class GS_ChatInput : MonoBehaviour
{
	/// <summary>
	/// Chooses which branch OnSubmit takes, and whether AddMessage and the dummy fill in Start
	/// touch textList.
	/// </summary>
	public enum INPUT_TYPE
	{
		INPUT_TYPE_CHAT = 0,
		INPUT_TYPE_ROOMIDX = 1
	}

	public INPUT_TYPE inputType;

	public UITextList textList;

	public bool fillWithDummyData;

	UIInput mInput;

	void Start ()
	{
		mInput = GetComponent<UIInput>();
		// Limits the field to a single line of label text.
		mInput.label.maxLineCount = 1;

		if ( inputType == INPUT_TYPE.INPUT_TYPE_CHAT && fillWithDummyData && textList != null )
		{
			// Thirty sample lines alternate between white and gray, and the trailing [-] closes
			// each color tag.
			for ( int i = 0; i < 30; ++i )
				textList.Add((i % 2 == 0 ? "[FFFFFF]" : "[AAAAAA]") + "This is an example paragraph for the text list, testing line " + i + "[-]");
		}
	}

	public void SetInputText( string text )
	{
		if ( mInput != null && mInput.label != null )
			mInput.label.text = text;
	}

	public string GetInputText()
	{
		if ( mInput != null && mInput.label != null )
			return mInput.label.text;

		return string.Empty;
	}
	/// <summary>
	/// Builds an NGUI-colored line: header "Bob" and msg "hi" with the default color give
	/// "[FFFFFFFF]Bob : hi[-]". The call is ignored in room-index mode or when there is no
	/// textList.
	/// </summary>
	public void AddMessage( string header, string msg, string hexColor = "[FFFFFFFF]" )
	{
		if ( inputType == INPUT_TYPE.INPUT_TYPE_CHAT && textList != null )
			textList.Add(string.Format("{0}{1} : {2}[-]", hexColor, header, msg));		
	}

	public void OnSubmit ()
	{
		// 채팅 시작
		if ( inputType == INPUT_TYPE.INPUT_TYPE_CHAT )
		{
			if ( textList != null )
			{
				string text = NGUIText.StripSymbols(mInput.value);

				if ( !string.IsNullOrEmpty(text) )
				{
					// Restrict Length
					if ( text.Length > Singleton<ChatManager>.Instance.MAX_CHAT_LEN )
						text = text.Substring(0, Singleton<ChatManager>.Instance.MAX_CHAT_LEN);

					string tmpStr = text.ToUpper();
					// Uppercasing makes commands match regardless of case, so "//fps" also toggles
					// the FPS display. Any other "//" text is not sent and stays in the field.
					if ( tmpStr.StartsWith("//") )
					{
						if ( tmpStr == "//FPS" )
							CEngine.Instance.DrawFPS = !CEngine.Instance.DrawFPS;
					}
					else
					{
						// Check Time-Condition !!!
						if ( Singleton<ChatManager>.Instance.CheckTimeCondition() )
						{
							Singleton<CNetwork>.Instance.CHAT_REQ_CHAT_MESSAGE(text, Singleton<LoginData>.Instance.GetLoginID(), NetMessage.eCHAT_TYPE.CT_CHANNEL);

							// The field is cleared only after a send, so text rejected by the time
							// check stays for another try.
							mInput.value = string.Empty;
							mInput.isSelected = false;
						}
					}
				}
			}
		}
		else if ( inputType == INPUT_TYPE.INPUT_TYPE_ROOMIDX )
		{
			string _text = NGUIText.StripSymbols(mInput.value);
			if ( !string.IsNullOrEmpty(_text) )
			{
				int _idx = 0;
				// Text that is not a number becomes channel 1, so "abc" gives 1. That value then
				// goes through the range check like any other.
				if ( int.TryParse(_text, out _idx) == false ) _idx = 1;

				if ( (Singleton<ChatManager>.Instance.MIN_CHAT_CHANNEL <= _idx && _idx <= Singleton<ChatManager>.Instance.MAX_CHAT_CHANNEL))
				{
					Singleton<CNetwork>.Instance.CHAT_REQ_CHATROOM_MOVE(_idx);
				}
				else
				{

					Singleton<LogManager>.Instance.LogError("Invalid channel number.  nChan : " + _idx);
					Singleton<ChatManager>.Instance.AddMessage(Singleton<LocalizedMgr>.Instance.GetLocalText("Chat_Category_Notice", false),
											Singleton<LocalizedMgr>.Instance.GetLocalText("Chat_Channel_Default", false),
											ChatManager.eCHAT_MSG_TYPE.MSG_NOTICE,
											NetMessage.eCHAT_TYPE.CT_NOTICE);
				}

				// In room mode the field is cleared whether the move was requested or rejected.
				mInput.value = string.Empty;
				mInput.isSelected = false;
			}
		}

	}
}
