/*
 * Drives a reusable popup dialog that asks a question with a main line, an optional sub line, an
 * optional title and an optional reward item icon, and offers any mix of Yes, No and Close
 * buttons. Each public show method fills in the texts and the item slot, stores the scene event
 * codes for the buttons and the back key, calls SetEvent to rebuild the button listeners, and then
 * toggles which buttons are visible. A click first pops the popup through UIManager, then runs the
 * caller's callback, then sends the stored event code to CSceneMgr and resets that code to Idle.
 * The stored codes and the back-key action are instance state: a later show call overwrites the
 * fields it sets, and any field it does not set keeps its earlier value.
 */
using gs;
using NetMessage;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;


/// <summary>
/// Popup component. Callers configure each display through one of the public show variants, which
/// share the private SetEvent, SetGrade and SetTitle helpers.
/// </summary>
public class UIMessageBox : UIBase
{
	/// <summary>
	/// Container for the reward icon, count and grade. The item variants show it and the text-only
	/// variants hide it.
	/// </summary>
	public GameObject	m_RewardItem;
	/// <summary>
	/// Grade badge. Only SetGrade turns it on, and only for equippable item types.
	/// </summary>
	public UIGrade		m_Grade;
	public Image		m_ItemImage;
	/// <summary>
	/// Count label next to the item icon. It is hidden when the caller passes a null or empty count
	/// string, and it is restyled both by DefaultLayoutSetting and by the guild-level and stamina
	/// branches.
	/// </summary>
	public UIText		m_ItemCount;

	public UIText		m_QuestionText_Main;						// 보상이 10개 등 여러개가 아닐때 텍스트
	public UIText 		m_QuestionText_Sub;
	/// <summary>
	/// Separator that goes with the sub text. It is hidden together with the sub text when no sub
	/// text is given.
	/// </summary>
	public GameObject	m_LineSub;

	public UIText		m_YesText;
	public UIText		m_NoText;
	public Button		m_YesBtn;
	public Button		m_NoBtn;
	public Button		m_CloseBtn;

	public Image		m_ImageYesButtonIcon;						// Invite UI 같이 Yes 버튼에 아이콘을 표시하고 싶을 때 사용한다.

	/// <summary>
	/// Row that holds the item icon and the count. DefaultLayoutSetting sets its spacing to 10, and
	/// guild-level and stamina rewards set it to -80, which overlaps the count with the icon.
	/// </summary>
	public HorizontalLayoutGroup	m_ItemLayoutGroup;
	public GameObject	m_TitleObj;
	public UIText		m_Title;

	/// <summary>
	/// Localization keys for the Yes and No labels. Whenever a caller passes no button text, they
	/// are resolved through LocalizedMgr on each show.
	/// </summary>
	public string		m_BaseYesBtnSourceCode = string.Empty;
	public string		m_BaseNoBtnSourceCode = string.Empty;

	/// <summary>
	/// Event codes sent to CSceneMgr.UIEvent after the matching button or back key. Each handler
	/// sends its code and then resets it to Idle, and OnBackButton treats Idle as meaning no code
	/// is stored.
	/// </summary>
	private ConstEHeader.EHTYPE m_eTypeYes = ConstEHeader.EHTYPE.Idle;
	private ConstEHeader.EHTYPE m_eTypeNo = ConstEHeader.EHTYPE.Idle;
	private ConstEHeader.EHTYPE m_eTypeClose = ConstEHeader.EHTYPE.Idle;
	private ConstEHeader.EHTYPE m_eTypeBackKey = ConstEHeader.EHTYPE.Idle;

	/// <summary>
	/// Optional back-key callback. When it is set, OnBackButton uses it ahead of m_eTypeBackKey.
	/// </summary>
	private UnityAction	m_BackKeyAction;

	public override bool IsPopup { get { return true; } }

	#region Param 설정

	/// <summary>
	/// Runs the base enter logic, then puts the item row back to its default layout so that spacing
	/// and count styling from an earlier guild-level or stamina display are replaced.
	/// </summary>
	public override void OnEnter()
	{
		base.OnEnter();

		DefaultLayoutSetting();
	}

	public override void OnUpdate()
	{
		base.OnUpdate();
	}

	public override void OnExit()
	{
		base.OnExit();
	}

	public void ItemDataInit()
	{ 

	}

	/// <summary>
	/// Restores the item row's default look: spacing 10, a count label of 50 by 80, and opaque
	/// yellow text anchored lower left. If the layout group was not assigned in the inspector, it
	/// is looked up under the child path Main/Item and cached in the field for later calls.
	/// </summary>
	public void DefaultLayoutSetting()
	{
		if( m_ItemLayoutGroup != null )
		{
			m_ItemLayoutGroup.spacing = 10;
		}
		else
		{
			m_ItemLayoutGroup = transform.Find( "Main/Item" ).gameObject.GetComponent<HorizontalLayoutGroup>();
			if( m_ItemLayoutGroup != null )
			{
				m_ItemLayoutGroup.spacing = 10;
			}
		}
		
		// The count label must carry a LayoutElement, because the horizontal layout group reads
		// these preferred sizes.
		m_ItemCount.GetComponent<LayoutElement>().preferredWidth = 50;
		m_ItemCount.GetComponent<LayoutElement>().preferredHeight = 80;
		m_ItemCount.color = new Color( 1f, 0.8666667f, 0f, 1f );
		m_ItemCount.GetComponent<UIText>().alignment = TextAnchor.LowerLeft;
	}

	//예 아니오 선택, ItemImage와 함께 출력
	public void OnItemYesNo(string strMain, eREWARD_TYPE type, int itemIdx, string itemCount,
							string	 strSub = null,
							ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeNo = ConstEHeader.EHTYPE.Idle, 
							UnityAction 	yesAction = null, UnityAction noAction = null, 
							string		strYesBtn = null, string strNoBtn = null,
							UnityAction 	backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle 
		) 
	{
		// Stores the Yes, No and back-key codes. The Close code is not touched because this
		// variant hides the Close button.
		m_eTypeYes = eTypeYes;
		m_eTypeNo = eTypeNo;
		m_eTypeBackKey = eTypeBackKey;
		m_BackKeyAction = backKeyAction;

		// The icon sprite comes from UIManager and is selected by the reward type and index.
		m_ItemImage.sprite = UIManager.GetItemSprite(type, itemIdx);

		// A null or empty count hides the label entirely. For example, itemCount "" shows the icon
		// alone, while "x10" shows "x10" beside it.
		if( string.IsNullOrEmpty(itemCount) == true )
		{
			m_ItemCount.gameObject.SetActive(false);
		}
		else
		{
			m_ItemCount.text = itemCount;
			m_ItemCount.gameObject.SetActive(true);
		}

		m_RewardItem.SetActive(true);

		// Shows a grade badge only for equippable items; the rules are in SetGrade.
		SetGrade(type, itemIdx);

		m_QuestionText_Main.text = strMain;
		
		// When no sub text is given, the sub text and its separator line are hidden together.
		if (string.IsNullOrEmpty(strSub) == true)
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		// A null or empty label falls back to the localized text for m_BaseYesBtnSourceCode.
		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}

		if (string.IsNullOrEmpty(strNoBtn) == true)
		{
			m_NoText.text = LocalizedMgr.Instance.GetLocalText(m_BaseNoBtnSourceCode);
		}
		else
		{
			m_NoText.text = strNoBtn;
		}

		// Rebuilds all listeners from scratch, so callbacks from a previous show call do not pile
		// up on the buttons.
		SetEvent(yesAction, noAction);

		// Yes and No are visible and Close is hidden. The Yes-button icon is also hidden, because
		// only the guild OnItemYesClose variant fills it.
		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(true);
		m_CloseBtn.gameObject.SetActive(false);
		m_ImageYesButtonIcon.gameObject.SetActive( false );
	}

	//예 만
	public void OnItemYes(string strMain, eREWARD_TYPE type, int itemIdx, string itemCount,
						  string strSub = null,
						  ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
						  UnityAction yesAction = null,
						  string strYesBtn = null ,
						  UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle
		)
	{
		// Yes-only variant for general rewards. m_eTypeNo and m_eTypeClose keep their earlier
		// values, but both of their buttons are hidden.
		m_eTypeYes = eTypeYes;
		m_eTypeBackKey = eTypeBackKey;
		m_BackKeyAction = backKeyAction;

		m_ItemImage.sprite = UIManager.GetItemSprite(type, itemIdx);

		if (string.IsNullOrEmpty(itemCount) == true)
			m_ItemCount.gameObject.SetActive(false);
		else
		{
			m_ItemCount.text = itemCount;
			m_ItemCount.gameObject.SetActive(true);
		}

		m_RewardItem.SetActive(true);

		SetGrade(type, itemIdx);

		m_QuestionText_Main.text = strMain;
		
		if (string.IsNullOrEmpty(strSub) == true)
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}
		
		// Even with a null noAction, the hidden No and Close buttons still receive their OnClose
		// and action listeners.
		SetEvent(yesAction, null);

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(false);
		m_CloseBtn.gameObject.SetActive(false);
		m_ImageYesButtonIcon.gameObject.SetActive( false );
	}

	//---------------------------------------------길드 출력
	//예 만 , Item
	public void OnItemYes(string strMain, eGUILD_REWARD_TYPE type, int itemIdx, string itemCount,
						  string strSub = null,
						  ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
						  UnityAction yesAction = null,
						  string strYesBtn = null,
						  UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle
		)
	{
		m_eTypeYes = eTypeYes;
		m_eTypeBackKey = eTypeBackKey;
		m_BackKeyAction = backKeyAction;

		// Guild overload. It follows the same flow as the general one, but the icon and the grade
		// come from the guild reward type.
		m_ItemImage.sprite = UIManager.GetItemSprite(type, itemIdx);

		if (string.IsNullOrEmpty(itemCount) == true)
			m_ItemCount.gameObject.SetActive(false);
		else
		{
			m_ItemCount.text = itemCount;
			m_ItemCount.gameObject.SetActive(true);
		}

		m_RewardItem.SetActive(true);

		SetGrade(type, itemIdx);

		m_QuestionText_Main.text = strMain;
		
		if (string.IsNullOrEmpty(strSub) == true)
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}
		
		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}
		
		SetEvent(yesAction, null);

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(false);
		m_CloseBtn.gameObject.SetActive(false);
		m_ImageYesButtonIcon.gameObject.SetActive( false );

		// Guild levels draw the count on top of the icon: negative spacing overlaps the two, and
		// the label is widened to 75, coloured white and centred. These settings stay until
		// DefaultLayoutSetting runs again.
		if (type == eGUILD_REWARD_TYPE.GUILD_LEVEL)
		{
			m_ItemLayoutGroup.spacing = -80;

			m_ItemCount.GetComponent<LayoutElement>().preferredWidth = 75;
			m_ItemCount.color = Color.white;
			m_ItemCount.GetComponent<UIText>().alignment = TextAnchor.MiddleCenter;
		}
	}
	
	//예 만 , Stamina
	public void OnItemYes(string strMain, eQUEST_REWARD type, int itemIdx, string itemCount,
						  string strSub = null,
						  ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
						  UnityAction yesAction = null,
						  string strYesBtn = null,
						  UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle
		)
	{
		// Quest-reward overload. It matches the guild one, except that the overlapped count layout
		// is triggered by STAMINA.
		m_eTypeYes = eTypeYes;
		m_eTypeBackKey = eTypeBackKey;
		m_BackKeyAction = backKeyAction;

		m_ItemImage.sprite = UIManager.GetItemSprite(type, itemIdx);

		if (string.IsNullOrEmpty(itemCount) == true)
			m_ItemCount.gameObject.SetActive(false);
		else
		{
			m_ItemCount.text = itemCount;
			m_ItemCount.gameObject.SetActive(true);
		}

		m_RewardItem.SetActive(true);

		SetGrade(type, itemIdx);

		m_QuestionText_Main.text = strMain;

		if (string.IsNullOrEmpty(strSub) == true)
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}

		SetEvent(yesAction, null);

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(false);
		m_CloseBtn.gameObject.SetActive(false);
		m_ImageYesButtonIcon.gameObject.SetActive( false );

		// Same overlapped-count styling as the guild-level branch.
		if (type == eQUEST_REWARD.STAMINA)
		{
			m_ItemLayoutGroup.spacing = -80;

			m_ItemCount.GetComponent<LayoutElement>().preferredWidth = 75;
			m_ItemCount.color = Color.white;
			m_ItemCount.GetComponent<UIText>().alignment = TextAnchor.MiddleCenter;
		}
	}
	
	//예 아니오, Close 버튼으로 닫기, Item과 함께 출력
	public void OnItemYesClose(string strMain, eGUILD_REWARD_TYPE type, int itemIdx, string itemCount,
							   Sprite aIconSprite,
							   string	 strSub = null,
							   ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeClose = ConstEHeader.EHTYPE.Idle, 
							   UnityAction 	yesAction = null,
							   string		strYesBtn = null,
							   UnityAction 	closeAction = null,
							   UnityAction	backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle 
		) 
	{
		// Guild Yes-and-Close variant. It is the only variant that fills m_ImageYesButtonIcon,
		// taking the sprite from aIconSprite, and shows it.
		m_eTypeYes = eTypeYes;
		m_eTypeClose = eTypeClose;
		m_eTypeBackKey = eTypeBackKey;
		m_BackKeyAction = backKeyAction;

		m_ItemImage.sprite = UIManager.GetItemSprite(type, itemIdx);

		if( string.IsNullOrEmpty(itemCount) == true )
		{
			m_ItemCount.gameObject.SetActive(false);
		}
		else
		{
			m_ItemCount.text = itemCount;
			m_ItemCount.gameObject.SetActive(true);
		}

		m_RewardItem.SetActive(true);

		SetGrade(type, itemIdx);

		m_QuestionText_Main.text = strMain;
		
		if (string.IsNullOrEmpty(strSub) == true)
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}

		// There is no No button here, so noAction is passed as null and the Close button receives
		// closeAction.
		SetEvent(yesAction, null, closeAction);

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(false);
		m_CloseBtn.gameObject.SetActive(true);
		// The sprite is assigned before the icon object is activated, so the icon appears with the
		// new sprite.
		m_ImageYesButtonIcon.sprite = aIconSprite;
		m_ImageYesButtonIcon.gameObject.SetActive( true );
		
		// Same overlapped-count layout as the guild OnItemYes variant.
		if (type == eGUILD_REWARD_TYPE.GUILD_LEVEL)
		{
			m_ItemLayoutGroup.spacing = -80;

			m_ItemCount.GetComponent<LayoutElement>().preferredWidth = 75;
			m_ItemCount.color = Color.white;
			m_ItemCount.GetComponent<UIText>().alignment = TextAnchor.MiddleCenter;
		}
	}

	//예 아니오, Close 버튼으로 닫기, Item과 함께 출력
	public void OnItemYesClose(string strMain, eREWARD_TYPE type, int itemIdx, string itemCount,
							string	 strSub = null,
							ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeClose = ConstEHeader.EHTYPE.Idle,
							UnityAction 	yesAction = null,
							string		strYesBtn = null,
							UnityAction 	closeAction = null,
							UnityAction	backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle
		) 
	{
		// General-reward Yes-and-Close variant. It matches the guild one but has no Yes icon and
		// no guild-level layout branch.
		m_eTypeYes = eTypeYes;
		m_eTypeClose = eTypeClose;
		m_eTypeBackKey = eTypeBackKey;
		m_BackKeyAction = backKeyAction;

		m_ItemImage.sprite = UIManager.GetItemSprite(type, itemIdx);

		if( string.IsNullOrEmpty(itemCount) == true )
		{
			m_ItemCount.gameObject.SetActive(false);
		}
		else
		{
			m_ItemCount.text = itemCount;
			m_ItemCount.gameObject.SetActive(true);
		}

		m_RewardItem.SetActive(true);

		SetGrade(type, itemIdx);

		m_QuestionText_Main.text = strMain;
		
		if (string.IsNullOrEmpty(strSub) == true)
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}

		SetEvent(yesAction, null, closeAction);

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(false);
		m_CloseBtn.gameObject.SetActive(true);
		// The Yes icon stays hidden, unlike the guild overload, which shows aIconSprite.
		m_ImageYesButtonIcon.gameObject.SetActive( false );
	}
	//예 아니오, Close 버튼으로 닫기, Item과 함께 출력
	public void OnItemYesNoClose(string strMain, eREWARD_TYPE type, int itemIdx, string itemCount,
							string	 strSub = null,
							ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeNo = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeClose = ConstEHeader.EHTYPE.Idle, 
							UnityAction 	yesAction = null, UnityAction noAction = null, 
							string		strYesBtn = null, string strNoBtn = null ,
							UnityAction 	closeAction = null,
							UnityAction	backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle 
		) 
	{
		// Variant with an item and all three buttons. Every button code is stored here.
		m_eTypeYes = eTypeYes;
		m_eTypeNo = eTypeNo;
		m_eTypeClose = eTypeClose;
		m_eTypeBackKey = eTypeBackKey;

		m_ItemImage.sprite = UIManager.GetItemSprite(type, itemIdx);

		if( string.IsNullOrEmpty(itemCount) == true )
		{
			m_ItemCount.gameObject.SetActive(false);
		}
		else
		{
			m_ItemCount.text = itemCount;
			m_ItemCount.gameObject.SetActive(true);
		}

		m_RewardItem.SetActive(true);

		SetGrade(type, itemIdx);

		m_QuestionText_Main.text = strMain;
		
		if (string.IsNullOrEmpty(strSub) == true)
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}

		if (string.IsNullOrEmpty(strNoBtn) == true)
		{
			m_NoText.text = LocalizedMgr.Instance.GetLocalText(m_BaseNoBtnSourceCode);
		}
		else
		{
			m_NoText.text = strNoBtn;
		}

		SetEvent(yesAction, noAction, closeAction);
		// The back-key callback is stored after SetEvent. SetEvent does not read it, so this order
		// makes no difference.
		m_BackKeyAction = backKeyAction;

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(true);
		m_CloseBtn.gameObject.SetActive(true);
		m_ImageYesButtonIcon.gameObject.SetActive( false );
	}

	/// <summary>
	/// Text-only variants start here: the reward row is hidden, and SetGrade with NONE hides the
	/// grade badge.
	/// </summary>
	public void OnYesNo( string strMain,
						 string	 strSub = null,
						 ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeNo = ConstEHeader.EHTYPE.Idle,
						 UnityAction 	yesAction = null, UnityAction noAction = null,
						 string		strYesBtn = null, string strNoBtn = null ,
						 UnityAction 	backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle
		) 
	{
		m_eTypeYes = eTypeYes;
		m_eTypeNo = eTypeNo;
		m_eTypeBackKey = eTypeBackKey;

		m_RewardItem.SetActive(false);

		SetGrade(eREWARD_TYPE.NONE, 0);
		
		m_QuestionText_Main.text = strMain;

		if( string.IsNullOrEmpty( strSub ) == true )
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}

		if (string.IsNullOrEmpty(strNoBtn) == true)
		{
			m_NoText.text = LocalizedMgr.Instance.GetLocalText(m_BaseNoBtnSourceCode);
		}
		else
		{
			m_NoText.text = strNoBtn;
		}

		SetEvent(yesAction, noAction);
		m_BackKeyAction = backKeyAction;

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(true);
		m_CloseBtn.gameObject.SetActive(false);
		m_ImageYesButtonIcon.gameObject.SetActive( false );
	}

	/// <summary>
	/// Text-only dialog with a single Yes button.
	/// </summary>
	public void	OnYes(
					string		strMain,
					string	 	strSub = null,
					ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, 
					UnityAction	yesAction = null,
					string		strYesBtn = null,
					UnityAction	backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle 
		)
	{
		m_eTypeYes = eTypeYes;
		m_eTypeBackKey = eTypeBackKey;

		m_RewardItem.SetActive(false);
		
		SetGrade(eREWARD_TYPE.NONE, 0);
		
		m_QuestionText_Main.text = strMain;

		if( string.IsNullOrEmpty( strSub ) == true )
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}

		SetEvent(yesAction, null);
		m_BackKeyAction = backKeyAction;

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(false);
		m_CloseBtn.gameObject.SetActive(false);
		m_ImageYesButtonIcon.gameObject.SetActive( false );
	}

	/// <summary>
	/// Text-only dialog with Yes and Close buttons.
	/// </summary>
	public void	OnYesClose( 
					string		strMain, 
					string	 	strSub = null,
					ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeClose = ConstEHeader.EHTYPE.Idle,
					UnityAction 	yesAction = null, 
					string		strYesBtn = null,
					UnityAction 	closeAction = null, 
					UnityAction	backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle 
		)
	{
		m_eTypeYes = eTypeYes;
		m_eTypeClose = eTypeClose;
		m_eTypeBackKey = eTypeBackKey;

		m_RewardItem.SetActive(false);

		SetGrade(eREWARD_TYPE.NONE, 0);

		m_QuestionText_Main.text = strMain;

		if( string.IsNullOrEmpty( strSub ) == true )
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}

		SetEvent(yesAction, null, closeAction);
		m_BackKeyAction = backKeyAction;

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(false);
		m_CloseBtn.gameObject.SetActive(true);
		m_ImageYesButtonIcon.gameObject.SetActive( false );
	}

	/// <summary>
	/// Text-only dialog with all three buttons, each with its own code and optional callback.
	/// </summary>
	public void	OnYesNoClose( 
					string		strMain, 
					string	 	strSub = null,
					ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeNo = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeClose = ConstEHeader.EHTYPE.Idle,
					UnityAction 	yesAction = null, UnityAction noAction = null,
					string		strYesBtn = null, string strNoBtn = null ,
					UnityAction 	closeAction = null, 
					UnityAction	backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle 
		)
	{
		m_eTypeYes = eTypeYes;
		m_eTypeNo = eTypeNo;
		m_eTypeClose = eTypeClose;
		m_eTypeBackKey = eTypeBackKey;

		m_RewardItem.SetActive(false);

		SetGrade(eREWARD_TYPE.NONE, 0);

		m_QuestionText_Main.text = strMain;
		
		if( string.IsNullOrEmpty( strSub ) == true )
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}

		if (string.IsNullOrEmpty(strNoBtn) == true)
		{
			m_NoText.text = LocalizedMgr.Instance.GetLocalText(m_BaseNoBtnSourceCode);
		}
		else
		{
			m_NoText.text = strNoBtn;
		}

		SetEvent(yesAction, noAction, closeAction);
		m_BackKeyAction = backKeyAction;

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(true);
		m_CloseBtn.gameObject.SetActive(true);
		m_ImageYesButtonIcon.gameObject.SetActive( false );
	}

	/// <summary>
	/// Shows the title bar with the given text, or hides it when the title is null or empty. It
	/// returns without changes when either title reference is unassigned, so prefabs without a
	/// title bar can still use the title variants. Only the title variants call it; the other
	/// variants leave the title bar as it was.
	/// </summary>
	private void SetTitle(string title)
	{
		if (m_TitleObj == null || m_Title == null)
			return;
		if (string.IsNullOrEmpty(title) == false)
		{
			m_TitleObj.gameObject.SetActive(true);
			m_Title.text = title;
		}
		else
		{
			m_TitleObj.gameObject.SetActive(false);
		}
	}


	/// <summary>
	/// Clears and rewires all three buttons on every show, including hidden ones. Each button runs
	/// OnClose first, so the popup is popped before the caller's callback runs; the callback runs
	/// next if it is not null, and the matching action handler that forwards the stored code runs
	/// last.
	/// </summary>
	private void SetEvent(UnityAction yesAction, UnityAction noAction, UnityAction closeAction = null)
	{
		// RemoveAllListeners removes only listeners added at runtime, which is where every
		// listener in this class is added.
		m_YesBtn.onClick.RemoveAllListeners();
		m_YesBtn.onClick.AddListener(OnClose);
		if( yesAction != null )
			m_YesBtn.onClick.AddListener(yesAction);
		m_YesBtn.onClick.AddListener(OnYesAction);

		m_NoBtn.onClick.RemoveAllListeners();
		m_NoBtn.onClick.AddListener(OnClose);
		if( noAction != null )
			m_NoBtn.onClick.AddListener(noAction);
		m_NoBtn.onClick.AddListener(OnNoAction);

		m_CloseBtn.onClick.RemoveAllListeners();
		m_CloseBtn.onClick.AddListener(OnClose);
		if( closeAction != null )
			m_CloseBtn.onClick.AddListener(closeAction);
		m_CloseBtn.onClick.AddListener(OnCloseAction);
	}

	/// <summary>
	/// Shows the grade badge only when the reward is an ITEM, its data exists in ItemManager, and
	/// its type is WEAPON, EQUIP or OBJECT; every other case hides the badge. For example, an ITEM
	/// index that ItemManager does not find hides the badge instead of failing.
	/// </summary>
	private void SetGrade(eREWARD_TYPE type, int ItemIdx)
	{
		if( type != eREWARD_TYPE.ITEM )
		{
			m_Grade.gameObject.SetActive(false);
			return;
		}

		var item = ItemManager.Instance.GetItem(ItemIdx);
		if( item == null )
		{
			m_Grade.gameObject.SetActive(false);
			return;
		}

		// Only these three item types display a grade, and the badge takes the item's own grade
		// value.
		switch( item.m_eItemType )
		{
		case ITEM_TYPE.WEAPON:
		case ITEM_TYPE.EQUIP:
		case ITEM_TYPE.OBJECT:
			m_Grade.gameObject.SetActive(true);
			m_Grade.SetGrade(item.m_eItemGrade);
			break;
		default:
			m_Grade.gameObject.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// Guild-reward counterpart of SetGrade. It applies the same rules, keyed on
	/// eGUILD_REWARD_TYPE.ITEM.
	/// </summary>
	private void SetGrade(eGUILD_REWARD_TYPE type, int ItemIdx)
	{
		if( type != eGUILD_REWARD_TYPE.ITEM )
		{
			m_Grade.gameObject.SetActive(false);
			return;
		}

		var item = ItemManager.Instance.GetItem(ItemIdx);
		if( item == null )
		{
			m_Grade.gameObject.SetActive(false);
			return;
		}

		switch( item.m_eItemType )
		{
		case ITEM_TYPE.WEAPON:
		case ITEM_TYPE.EQUIP:
		case ITEM_TYPE.OBJECT:
			m_Grade.gameObject.SetActive(true);
			m_Grade.SetGrade(item.m_eItemGrade);
			break;
		default:
			m_Grade.gameObject.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// Quest-reward counterpart of SetGrade, keyed on eQUEST_REWARD.ITEM.
	/// </summary>
	private void SetGrade(eQUEST_REWARD type, int ItemIdx)
	{
		if( type != eQUEST_REWARD.ITEM )
		{
			m_Grade.gameObject.SetActive(false);
			return;
		}

		var item = ItemManager.Instance.GetItem(ItemIdx);
		if( item == null )
		{
			m_Grade.gameObject.SetActive(false);
			return;
		}

		switch( item.m_eItemType )
		{
		case ITEM_TYPE.WEAPON:
		case ITEM_TYPE.EQUIP:
		case ITEM_TYPE.OBJECT:
			m_Grade.gameObject.SetActive(true);
			m_Grade.SetGrade(item.m_eItemGrade);
			break;
		default:
			m_Grade.gameObject.SetActive(false);
			break;
		}
	}
	#endregion

	#region Title 제목을 사용하는 메시지박스
	/// <summary>
	/// Title variants: like the item variants, but they set the title first and enlarge the icon
	/// for stamina rewards.
	/// </summary>
	public void	OnTitleItemYesNo(
					string 		strTitle,
					string		strMain, 
					eREWARD_TYPE type, int itemIdx, string itemCount, 
					string	 	strSub = null,
					ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeNo = ConstEHeader.EHTYPE.Idle,
					UnityAction 	yesAction = null, UnityAction noAction = null, 
					string		strYesBtn = null, string strNoBtn = null ,
					UnityAction 	backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle 
		) 
	{
		m_eTypeYes = eTypeYes;
		m_eTypeNo = eTypeNo;
		m_eTypeBackKey = eTypeBackKey;

		// An empty title hides the title bar, so the same prefab can be reused with or without a
		// heading.
		SetTitle(strTitle);

		m_ItemImage.sprite = UIManager.GetItemSprite(type, itemIdx);

		// Stamina icons get a preferred size of 101 by 101. DefaultLayoutSetting does not change
		// the icon's size.
		if (type == eREWARD_TYPE.STAMINA)
		{
			m_ItemImage.GetComponent<LayoutElement>().preferredWidth = 101;
			m_ItemImage.GetComponent<LayoutElement>().preferredHeight = 101;
		}

		if( string.IsNullOrEmpty(itemCount) == true )
		{
			m_ItemCount.gameObject.SetActive(false);
		}
		else
		{
			m_ItemCount.text = itemCount;
			m_ItemCount.gameObject.SetActive(true);
		}

		m_RewardItem.SetActive(true);

		SetGrade(type, itemIdx);

		m_QuestionText_Main.text = strMain;
		
		if (string.IsNullOrEmpty(strSub) == true)
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}

		if (string.IsNullOrEmpty(strNoBtn) == true)
		{
			m_NoText.text = LocalizedMgr.Instance.GetLocalText(m_BaseNoBtnSourceCode);
		}
		else
		{
			m_NoText.text = strNoBtn;
		}

		SetEvent(yesAction, noAction);
		m_BackKeyAction = backKeyAction;

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(true);
		m_CloseBtn.gameObject.SetActive(false);
		m_ImageYesButtonIcon.gameObject.SetActive( false );
	}

	/// <summary>
	/// Title, item and a single Yes button.
	/// </summary>
	public void OnTitleItemYes(
		string		strTitle,
		string		strMain,
		eREWARD_TYPE type, 
		int 		itemIdx, 
		string 		itemCount,
		string	 	strSub = null,
		ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, 
		UnityAction yesAction = null,
		string		strYesBtn = null,
		UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle 
		)
	{
		m_eTypeYes = eTypeYes;
		m_eTypeBackKey = eTypeBackKey;

		SetTitle(strTitle);

		m_ItemImage.sprite = UIManager.GetItemSprite(type, itemIdx);

		if (type == eREWARD_TYPE.STAMINA)
		{
			m_ItemImage.GetComponent<LayoutElement>().preferredWidth = 101;
			m_ItemImage.GetComponent<LayoutElement>().preferredHeight = 101;
		}

		if (string.IsNullOrEmpty(itemCount) == true)
			m_ItemCount.gameObject.SetActive(false);
		else
		{
			m_ItemCount.text = itemCount;
			m_ItemCount.gameObject.SetActive(true);
		}

		m_RewardItem.SetActive(true);

		SetGrade(type, itemIdx);

		m_QuestionText_Main.text = strMain;
		
		if (string.IsNullOrEmpty(strSub) == true)
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}

		SetEvent(yesAction, null);
		m_BackKeyAction = backKeyAction;

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(false);
		m_CloseBtn.gameObject.SetActive(false);
		m_ImageYesButtonIcon.gameObject.SetActive( false );
	}
		
	/// <summary>
	/// Title, item, and Yes and Close buttons.
	/// </summary>
	public void	OnTitleItemYesClose( 
					string		strTitle,
					string		strMain, 
					eREWARD_TYPE type, int itemIdx, string itemCount,
					string	 	strSub = null,
					ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeClose = ConstEHeader.EHTYPE.Idle,
					UnityAction 	yesAction = null,
					string		strYesBtn = null,
					UnityAction 	closeAction = null, 
					UnityAction	backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle 
		)
	{
		m_eTypeYes = eTypeYes;
		m_eTypeClose = eTypeClose;
		m_eTypeBackKey = eTypeBackKey;

		SetTitle(strTitle);

		m_ItemImage.sprite = UIManager.GetItemSprite(type, itemIdx);

		if (type == eREWARD_TYPE.STAMINA)
		{
			m_ItemImage.GetComponent<LayoutElement>().preferredWidth = 101;
			m_ItemImage.GetComponent<LayoutElement>().preferredHeight = 101;
		}

		if( string.IsNullOrEmpty(itemCount) == true )
		{
			m_ItemCount.gameObject.SetActive(false);
		}
		else
		{
			m_ItemCount.text = itemCount;
			m_ItemCount.gameObject.SetActive(true);
		}

		m_RewardItem.SetActive(true);

		SetGrade(type, itemIdx);
		m_QuestionText_Main.text = strMain;
		
		if (string.IsNullOrEmpty(strSub) == true)
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}

		SetEvent(yesAction, null, closeAction);
		m_BackKeyAction = backKeyAction;

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(false);
		m_CloseBtn.gameObject.SetActive(true);
		m_ImageYesButtonIcon.gameObject.SetActive( false );
	}

	/// <summary>
	/// Title, item and all three buttons.
	/// </summary>
	public void	OnTitleItemYesNoClose( 
					string		strTitle,
					string		strMain, 
					eREWARD_TYPE type, int itemIdx, string itemCount,
					string	 	strSub = null,
					ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeNo = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeClose = ConstEHeader.EHTYPE.Idle,
					UnityAction 	yesAction = null, UnityAction noAction = null,
					string		strYesBtn = null, string strNoBtn = null ,
					UnityAction 	closeAction = null, 
					UnityAction	backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle 
		)
	{
		m_eTypeYes = eTypeYes;
		m_eTypeNo = eTypeNo;
		m_eTypeClose = eTypeClose;
		m_eTypeBackKey = eTypeBackKey;

		SetTitle(strTitle);

		m_ItemImage.sprite = UIManager.GetItemSprite(type, itemIdx);

		if (type == eREWARD_TYPE.STAMINA)
		{
			m_ItemImage.GetComponent<LayoutElement>().preferredWidth = 101;
			m_ItemImage.GetComponent<LayoutElement>().preferredHeight = 101;
		}

		if( string.IsNullOrEmpty(itemCount) == true )
		{
			m_ItemCount.gameObject.SetActive(false);
		}
		else
		{
			m_ItemCount.text = itemCount;
			m_ItemCount.gameObject.SetActive(true);
		}

		m_RewardItem.SetActive(true);

		SetGrade(type, itemIdx);

		m_QuestionText_Main.text = strMain;
		
		if (string.IsNullOrEmpty(strSub) == true)
		{
			m_QuestionText_Sub.gameObject.SetActive(false);
			m_LineSub.SetActive(false);
		}
		else
		{
			m_QuestionText_Sub.text = strSub;
			m_QuestionText_Sub.gameObject.SetActive(true);
		}

		if (string.IsNullOrEmpty(strYesBtn) == true)
		{
			m_YesText.text = LocalizedMgr.Instance.GetLocalText(m_BaseYesBtnSourceCode);
		}
		else
		{
			m_YesText.text = strYesBtn;
		}

		if (string.IsNullOrEmpty(strNoBtn) == true)
		{
			m_NoText.text = LocalizedMgr.Instance.GetLocalText(m_BaseNoBtnSourceCode);
		}
		else
		{
			m_NoText.text = strNoBtn;
		}

		SetEvent(yesAction, noAction, closeAction);
		m_BackKeyAction = backKeyAction;

		m_YesBtn.gameObject.SetActive(true);
		m_NoBtn.gameObject.SetActive(true);
		m_CloseBtn.gameObject.SetActive(true);
		m_ImageYesButtonIcon.gameObject.SetActive( false );
	}
	#endregion
	/// <summary>
	/// Last listener on the Yes button. It sends the stored code to the scene manager and then
	/// resets it to Idle, so that code is sent once per show call.
	/// </summary>
	private void OnYesAction()
	{
		CSceneMgr.Instance.UIEvent(m_eTypeYes);
		m_eTypeYes = ConstEHeader.EHTYPE.Idle;
	}

	/// <summary>
	/// Same send-then-reset pattern for the No button's code.
	/// </summary>
	private void OnNoAction()
	{
		CSceneMgr.Instance.UIEvent(m_eTypeNo);
		m_eTypeNo = ConstEHeader.EHTYPE.Idle;
	}

	/// <summary>
	/// Same send-then-reset pattern for the Close button's code.
	/// </summary>
	private void OnCloseAction()
	{
		CSceneMgr.Instance.UIEvent(m_eTypeClose);
		m_eTypeClose = ConstEHeader.EHTYPE.Idle;
	}

	/// <summary>
	/// Wired first on every button. It asks UIManager to pop with false, which closes the dialog
	/// before any callback or event code is handled.
	/// </summary>
	public void OnClose()
	{
		UIManager.Instance.Pop(false);
	}

	/// <summary>
	/// Back key: a stored callback takes precedence over a stored event code, and when neither is
	/// present the base class handles the key. Returning true reports the key as handled.
	/// </summary>
	public override bool OnBackButton()
	{
		if( m_BackKeyAction != null )
		{
			// Pops before invoking the callback, matching the button order of closing first and
			// then running the callback.
			Pop(false);
			m_BackKeyAction();
			return true;
		}

		// Runs only when no callback is stored. The code is sent and then reset to Idle.
		if( m_eTypeBackKey != ConstEHeader.EHTYPE.Idle )
		{
			Pop(false);
			CSceneMgr.Instance.UIEvent(m_eTypeBackKey);
			m_eTypeBackKey = ConstEHeader.EHTYPE.Idle;
			return true;
		}

		// When nothing is stored for the back key, the decision falls to UIBase.
		return base.OnBackButton();
	}
}
