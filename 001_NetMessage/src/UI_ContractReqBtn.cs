/// <summary>
/// The contract window's request button: with missions to take it asks for confirmation; with none,
/// or with a mission whose conditions are unmet, it says so.
/// </summary>
public class UI_ContractReqBtn : Gui2ImgBtn
{
	public UI_ContractReqBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", alignOpt, marginx, marginy)
	{
	}

	public override void Draw(UnityEngine.Material mat)
	{
		base.Draw(mat);
		TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width / 2), mRect.y + (mRect.height / 2), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1888"), UnityEngine.Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
	}

	public override void ClickAction()
	{
		SponsorManager mgr = Singleton<SponsorManager>.Instance;
		// A non-empty mission list wins over every other case and goes straight to the
		// confirmation popup.
		if (mgr.mContractMissionList.Count > 0)
		{
			new UI_SponsorPopupBG(mgr.mCurInfo, false, false, SponsorPopupType.SPONSOR_POPUP_CONTRACT_CONFIRM);
		}
		else if (mgr.mDicContractInfo.ContainsKey(mgr.mCurMissionID))
		{
			// Both ranges are inclusive at each end. With a rank range of 3 to 5, a player grade
			// of 6 sets lackGrade; grade 5 does not.
			int myRank = (int)Singleton<RoomManager>.Instance.MyPlayer.GetGrade();
			SponsorManager.ContractInfo info = mgr.mDicContractInfo[mgr.mCurMissionID];
			bool lackGrade = myRank < info.mInfoContractConditionRankFirst || myRank > info.mInfoContractConditionRankLast;
			// The credit check uses the current info's grade against the contract's credit range,
			// not the player's grade.
			bool lackCredit = mgr.mCurInfo.grade < info.mInfoContractConditionCreditFirst || mgr.mCurInfo.grade > info.mInfoContractConditionCreditLast;
			new UI_SponsorPopupBG(mgr.mCurInfo, lackGrade, lackCredit, SponsorPopupType.SPONSOR_POPUP_MISSION_CONDITION_LACK);
		}
		else
		{
			// Reached when the current mission ID has no contract info.
			new UI_SponsorPopupBG(mgr.mCurInfo, false, false, SponsorPopupType.SPONSOR_POPUP_MISSION_NONE);
		}
	}
}
