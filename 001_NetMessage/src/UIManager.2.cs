using gs;
using NetMessage;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Message boxes of the uGUI: each call shows the one UIMessageBox popup with the same arguments
/// as its UIMessageBox method. With bQueue the box waits in the popup queue until Dequeue (or the
/// closing of the popup above it) shows it.
/// </summary>
public partial class UIManager
{
    public const string MESSAGEBOX_PATH = "MessageBox/UIMessageBox";

    private void ShowMessageBox(bool bQueue, System.Action<UIMessageBox> setBox)
    {
        if (bQueue)
        {
            AddPopupQueue(() => setBox(Push<UIMessageBox>(MESSAGEBOX_PATH, false, false)));
            return;
        }

        setBox(Push<UIMessageBox>(MESSAGEBOX_PATH, false, false));
    }

    public void OnYes(string strMain, string strSub = null,
                      ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                      UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                      UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnYes(strMain, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey));
    }

    public void OnYesNo(string strMain, string strSub = null,
                        ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeNo = ConstEHeader.EHTYPE.Idle,
                        UnityAction yesAction = null, UnityAction noAction = null,
                        string strYesBtn = null, string strNoBtn = null, bool bQueue = false,
                        UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnYesNo(strMain, strSub, eTypeYes, eTypeNo, yesAction, noAction, strYesBtn, strNoBtn, backKeyAction, eTypeBackKey));
    }

    public void OnYesClose(string strMain, string strSub = null,
                           ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeClose = ConstEHeader.EHTYPE.Idle,
                           UnityAction yesAction = null, string strYesBtn = null, UnityAction closeAction = null, bool bQueue = false,
                           UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnYesClose(strMain, strSub, eTypeYes, eTypeClose, yesAction, strYesBtn, closeAction, backKeyAction, eTypeBackKey));
    }

    public void OnItemYes(string strMain, eREWARD_TYPE type, int itemIdx, string itemCount, string strSub = null,
                          ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                          UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                          UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnItemYes(strMain, type, itemIdx, itemCount, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey));
    }

    public void OnItemYes(string strMain, eGUILD_REWARD_TYPE type, int itemIdx, string itemCount, string strSub = null,
                          ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                          UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                          UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnItemYes(strMain, type, itemIdx, itemCount, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey));
    }

    public void OnItemYes(string strMain, eQUEST_REWARD type, int itemIdx, string itemCount, string strSub = null,
                          ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                          UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                          UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnItemYes(strMain, type, itemIdx, itemCount, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey));
    }

    /// <summary>
    /// OnItemYes with the item count in the colour of the reward type.
    /// </summary>
    public void OnItemColorYes(string strMain, eREWARD_TYPE type, int itemIdx, string itemCount, string strSub = null,
                               ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                               UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                               UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box =>
        {
            box.OnItemYes(strMain, type, itemIdx, itemCount, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey);
            box.m_ItemCount.color = GetItemTextColor(type);
        });
    }

    public void OnTitleItemYes(string strTitle, string strMain, eREWARD_TYPE type, int itemIdx, string itemCount, string strSub = null,
                               ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                               UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                               UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnTitleItemYes(strTitle, strMain, type, itemIdx, itemCount, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey));
    }

    /// <summary>
    /// OnTitleItemYes with the item count in the colour of the reward type.
    /// </summary>
    public void OnTitleItemColorYes(string strTitle, string strMain, eREWARD_TYPE type, int itemIdx, string itemCount, string strSub = null,
                                    ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                                    UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                                    UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box =>
        {
            box.OnTitleItemYes(strTitle, strMain, type, itemIdx, itemCount, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey);
            box.m_ItemCount.color = GetItemTextColor(type);
        });
    }

    /// <summary>
    /// Colour of a reward count: money yellow, experience green, items white.
    /// </summary>
    public static Color GetItemTextColor(eREWARD_TYPE type)
    {
        switch (type)
        {
            case eREWARD_TYPE.REWARD_GP:
            case eREWARD_TYPE.REWARD_COIN:
                return new Color(1f, 0.8666667f, 0f, 1f);
            case eREWARD_TYPE.REWARD_SP:
                return new Color(0.4823529f, 0.8705882f, 1f, 1f);
            case eREWARD_TYPE.REWARD_EXP:
                return new Color(0.5019608f, 1f, 0.2509804f, 1f);
            default:
                return Color.white;
        }
    }
}
