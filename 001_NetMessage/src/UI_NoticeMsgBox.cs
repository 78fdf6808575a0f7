using UnityEngine;

/// <summary>
/// Notice window of one category over the whole screen: the notice pages in a pager. It is the
/// notice manager's open notice until DestroyNoticeMsgBox closes it; the back key closes it and
/// goes on as its buttons do.
/// </summary>
public class UI_NoticeMsgBox : GuiControl
{
    public NoticeStruct.NOTICE_CATEGORY m_eCategory;

    public UI_NoticeMsgBox(NoticeStruct.NOTICE_CATEGORY eCategory)
    {
        OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, info);
        mUseGesture = true;

        m_eCategory = eCategory;
        Singleton<NoticeManager>.Instance.UINoticeMsgBox = this;

        new UI_NoticePageScroll(this, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, 800f, 520f, 800f, eCategory);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(mRect, new Color(0f, 0f, 0f, 0.5f));
        base.Draw(mat);
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            Singleton<NoticeManager>.Instance.DestroyNoticeMsgBox(true);
            return true;
        }
        return false;
    }

    public override void onDestroy()
    {
        if (Singleton<NoticeManager>.Instance.UINoticeMsgBox == this)
            Singleton<NoticeManager>.Instance.UINoticeMsgBox = null;
        base.onDestroy();
    }
}
