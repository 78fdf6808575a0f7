/*
 * Provides a popup close button that sends "Cancel" through RunEvent, and a ticker that scrolls a
 * random localized tip from right to left inside its own clip area. When a tip has fully left the
 * area, Update picks another at random and restarts it from the right edge. Refresh does the same
 * at once.
 */
using System.Collections.Generic;
using UnityEngine;

	public class UI_MixWarningPopupCloseBtn : Gui2ImgBtn
	{
		public UI_MixWarningPopupCloseBtn(
			GuiControl			parent,
			TextureMgr.AlignOPT	alignOpt, 
			float				marginx, 
			float				marginy)
			: base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.MAX, 1.0f)
		{
		}
		
		public override void ClickAction()
		{
			RunEvent(this, "Cancel");
		}
	}


public class UI_RollingTipList : GuiControl
{
    public List<string> _strList = new List<string>();
    float _movex;
    string _str = string.Empty;
    Rect _strRect;

    int _strCurIdx;
    float mFontSize = 1.0f;

    public UI_RollingTipList(GuiControl parent, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, float sizex, float sizey, List<string> RollingList, float fontsize)
    {
        OriginalInfo rt = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);

        Init(parent, rt);

        // The text starts just past the right edge and scrolls in from there.
        _movex = mRect.x + mRect.width;
        _strList = RollingList;
        mFontSize = fontsize;

        if (_strList.Count != 0)
        {
            // Random.Range with int bounds excludes the maximum, so the index falls between 0 and
            // Count - 1.
            _strCurIdx = Random.Range(0, _strList.Count);
            _str = _strList[_strCurIdx];
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // Clipping keeps the sliding text visible only inside the control.
        TextureMgr.Instance.PushClipRect(mRect);
        _strRect = TextureMgr.Instance.DrawFont("font20", _movex, mRect.y, Singleton<LocalizedMgr>.Instance.GetLocalText(_str), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, mFontSize);
        TextureMgr.Instance.PopClipRect();
    }

    public override void Refresh()
    {
        base.Refresh();

        if (_strList.Count != 0)
        {
            _strCurIdx = Random.Range(0, _strList.Count);
            _str = _strList[_strCurIdx];
            _movex = mRect.x + mRect.width;
        }
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // Restarts once the text's right end is a full text width left of the control. With x = 50
        // and a text width of 200, that is when _movex drops below -350. The width comes from the
        // last Draw.
        if (_movex + _strRect.width < mRect.x - _strRect.width)
        {
            _strCurIdx = Random.Range(0, _strList.Count);

            if (_strCurIdx >= _strList.Count)
                _strCurIdx = 0;

            // With an empty list this returns before indexing and before the move below, so the
            // ticker stops.
            if (_strList.Count == 0)
                return;

            Singleton<LogManager>.Instance.LogUnity("STR Current Index : " + _strCurIdx);
            _str = _strList[_strCurIdx];
            _movex = mRect.x + mRect.width;
        }

        // 0.08 pixels per millisecond is 80 pixels per second whatever the frame rate.
        _movex -= 0.08f * timeElapsed;
    }


}
