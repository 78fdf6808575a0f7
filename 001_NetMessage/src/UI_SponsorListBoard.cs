/*
 * Right-side board that holds the sponsor list. When the opening animation starts, it builds the
 * scroll list, which creates one row per held sponsor, and it draws the title and column headers
 * over its background. The back key closes the sponsor popups one at a time in a fixed priority;
 * with none open, it leaves the sponsor list through a scene UI event.
 */
using UnityEngine;

/// <summary>
/// UI sponsor list board.
/// </summary>
public class UI_SponsorListBoard : UI_RightBorder1 
{
	/// <summary>
	/// Set by the constructor; nothing in this class clears it on destroy.
	/// </summary>
	public static UI_SponsorListBoard Instance;

	public GuiListCtrl m_Scroll;
	
	TexInfo m_InfoBG = TaiManager.Instance.GetInfo("tour_ranking_menu_subtitlebg");
	TexInfo m_PageBG2 = TaiManager.Instance.GetInfo("ios_img_tour_ranking_menu_titlebg");
	
	/// <summary>
	/// Initializes a new instance of the <see cref="UI_SponsorListBoard"/> class.
	/// </summary>
	/// <param name="parent">Parent.</param>
	/// <param name="alignOpt">Align opt.</param>
	/// <param name="marginx">Marginx.</param>
	/// <param name="marginy">Marginy.</param>
	public UI_SponsorListBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
		: base(parent, alignOpt, marginx, marginy, loopCount)
	{
		Instance = this;
	}

	public override void ActionOpenAni ()
	{
		// The scroll is created here rather than in the constructor, so the rows are built from
		// mSponsorList as it is when the board opens.
		m_Scroll = new UI_MainSponsor_Scroll(this,TextureMgr.AlignOPT.LEFT_MID, 100, 26, 936, 405, 3);
		m_Scroll.MakeScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 1067 , 97, 402);
		m_Scroll.Refresh();

		base.ActionOpenAni ();

	}
	public override void Update (int timeElapsed)
	{
		base.Update (timeElapsed);
	}

	public override bool OnKeyEvent (KeyEvent e)
	{
		// Handles the release of the back key or of gamepad button 0 and consumes the event in
		// every branch, so one press closes only the first open popup in this order: info,
		// contract, result, cancel result.
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			if (Singleton<SponsorManager>.Instance.mSponsorInfoBG != null)
			{
				Singleton<SponsorManager>.Instance.mSponsorInfoBG.Destroy(false);
				return true;
			}
			else if(Singleton<SponsorManager>.Instance.mSponsorContractBG != null)
			{
				Singleton<SponsorManager>.Instance.mSponsorContractBG.Destroy(false);
				return true;
			}
            else if (Singleton<SponsorManager>.Instance.mSponsorResultBG != null)
            {
                Singleton<SponsorManager>.Instance.mSponsorResultBG.Destroy(false);
                // Closing the result popup also sends the UI_SPONSOR_LIST event, the same event
                // sent below when no popup is open.
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_SPONSOR_LIST, string.Empty);
                return true;
            }
            else if (Singleton<SponsorManager>.Instance.mSponsorCancelResultBG != null)
            {
                Singleton<SponsorManager>.Instance.mSponsorCancelResultBG.Destroy(false);
                return true;
            }
            else
            {
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_SPONSOR_LIST, string.Empty);

                return true;
            }
		}
		// Other keys return false so they pass on to other handlers.
		return false;
	}

	/// <summary>
	/// Draw the specified mat.
	/// </summary>
	/// <param name="mat">Mat.</param>
	public override void Draw(Material mat)
	{
		base.Draw(mat);

		// Header positions are design offsets multiplied by the texture scale, so the layout keeps
		// its proportions at every resolution.
		float scale = TextureMgr.Instance.SCALE;
		float Xpos = mRect.x + 380.0f * scale;
		float Ypos = mRect.y + 71 * scale;

		TextureMgr.Instance.DrawInfo(m_PageBG2, mRect.center.x + (-60.0f * scale), mRect.y + (11.0f * scale), TextureMgr.AlignOPT.CENTER_TOP);
		TextureMgr.Instance.DrawInfo(m_InfoBG, mRect.center.x + (-60.0f * scale), mRect.y + (67.0f * scale), TextureMgr.AlignOPT.CENTER_TOP);

		TextureMgr.Instance.DrawFont("font20",
		                             Xpos - 50 * scale, Ypos, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1782"), Color.gray,
		                             TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true);
		
		TextureMgr.Instance.DrawFont("font20",
		                             Xpos + 400 * scale, Ypos, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1783"), Color.gray,
		                             TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true);
		
		TextureMgr.Instance.DrawFont("font20",
		                             Xpos+568 * scale, Ypos, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1784"), Color.gray,
		                             TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true);
	}

	public override void Refresh ()
	{
		base.Refresh ();
	}

	public override void onDestroy ()
	{
		// Child controls are destroyed before the base teardown runs.
		DestroyAll();
		base.onDestroy ();
	}
}
