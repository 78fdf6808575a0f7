/*
 * Shows the combined reward for finishing all daily sub-missions, with a button to claim it. The
 * constructor loads textures, places the panel at (30, 85) from the parent's top-left, sized to
 * the silver background, and enables the button only if DailyMissionMgr reports every sub-mission
 * done. It also picks the icon from the reward type. Draw shows a green or silver background to
 * match the button, then the title, the icon and the count, adding a VIP-multiplied count for VIP
 * members. RunEvent sends the claim request for the stored total mission id.
 */
using UnityEngine;
using NetMessage;
using gs;

public class UI_DailyRewardAll : GuiControl
{
    TexInfo mBgSilver;
    TexInfo mBgGreen;
    TexInfo mBgBrown;
    TexInfo mBtnSilver;
    TexInfo mBtnGreen;
    TexInfo mBtnBrown;
    TexInfo mIconImg;

    TotalReward mReward;
    UI_TextBtnMiddle mBtn;

    public UI_DailyRewardAll(GuiControl parent)
    {

        mBgSilver = TaiManager.Instance.GetInfo("daily_all_silver");
        mBgGreen = TaiManager.Instance.GetInfo("daily_all_green");
        mBgBrown = TaiManager.Instance.GetInfo("daily_all_brown");
        mBtnSilver = TaiManager.Instance.GetInfo("daily_button_silver");
        mBtnGreen = TaiManager.Instance.GetInfo("daily_button_yellow");
        mBtnBrown = TaiManager.Instance.GetInfo("daily_button_brown");

        OriginalInfo org = TextureMgr.AdjRect(parent,
                       TextureMgr.AlignOPT.LEFT_TOP, 30,
                       85, mBgSilver.Width, mBgSilver.Height);
        base.Init(parent, org);

        mBtn = new UI_TextBtnMiddle(this, "daily_button_yellow", "daily_button_brown", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1348"), "WholeReward", TextureMgr.AlignOPT.CENTER_BOT, 0, 10);
        mBtn.SetDisableImg("daily_button_silver");
        // Evaluated once here and not refreshed later; Draw reuses this flag to choose the
        // background.
        mBtn.Enable = Singleton<DailyMissionMgr>.Instance.AllSubMissionComplete();
        // SetTotalRewardID must already hold a loaded reward id, since mReward is used without a
        // null check just below.
        mReward = Singleton<DailyMissionMgr>.Instance.GetTotalReward();
        // ToUpper makes the type match case-insensitive; a type outside these six leaves mIconImg
        // unset.
        if (mReward.mRewardType.ToUpper() == "ITEM")
        {
            mIconImg = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(mReward.mRewardValue));
        }
        else if (mReward.mRewardType.ToUpper() == "STAR")
        {
            mIconImg = TaiManager.Instance.GetInfo("ios_img_popup_result_cash");
        }
        else if (mReward.mRewardType.ToUpper() == "GP")
        {
            mIconImg = TaiManager.Instance.GetInfo("ios_img_popup_result_gp");
        }
        else if (mReward.mRewardType.ToUpper() == "COIN")
        {
            mIconImg = TaiManager.Instance.GetInfo("ios_img_popup_result_coin");
        }
        else if (mReward.mRewardType.ToUpper() == "HEART")
        {
            mIconImg = TaiManager.Instance.GetInfo("ios_img_popup_result_drink");
        }
        else if (mReward.mRewardType.ToUpper() == "EXP")
        {
            mIconImg = TaiManager.Instance.GetInfo("ios_img_popup_result_exp");
        }
    }
    public override void Draw(Material mat)
    {        
        if (mBtn.Enable)
            TextureMgr.Instance.DrawInfo(mBgGreen, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        else
            TextureMgr.Instance.DrawInfo(mBgSilver, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(mBtnSilver, mRect.center.x, mRect.yMax - 10 * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_BOT);
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 33 * GuiControl.SCALE,
        Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1347"),
        Color.white,
        TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KOREA);

        // The icon is drawn at 1.3 times its size (130/100 on each axis).
        TextureMgr.Instance.DrawInfo(mIconImg, new Vector2(mRect.x + 115 * GuiControl.SCALE, mRect.y + 156 * GuiControl.SCALE)
         , new Vector2(130.0f/ 100, 130.0f / 100), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // VIP members see the base count in grey with a thin dark bar through it, then the
        // multiplied count in orange; e.g. count 5 with TotalMulti 3 shows x5 crossed out and x15.
        // If there is no VIP data, the multiplier stays 1.
        if (Singleton<VIPManager>.Instance.IsVipMember(true, false))
        {
            Rect conut_Rect = TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 182 * GuiControl.SCALE, mRect.center.y + 27 * GuiControl.SCALE,
       "x" + mReward.mRewardCount,
       Color.gray,
       TextureMgr.AlignOPT.RIGHT_MID, 0, 0.8f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_KOREA);

            TextureMgr.Instance.DrawSolidRect(conut_Rect.x - 5, conut_Rect.center.y - 1 * GuiControl.SCALE, conut_Rect.xMax + 5, conut_Rect.center.y + 1 * GuiControl.SCALE, new Color(0.156f, 0.156f, 0.156f));
            VIPDailyRewardData vipReward = Singleton<VIPManager>.Instance.GetVIPDailyReward();
            int multi = 1;
            if (vipReward != null) multi = vipReward.TotalMulti;
            TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 182 * GuiControl.SCALE, mRect.center.y + 45 * GuiControl.SCALE,
                  "x" + mReward.mRewardCount * multi,
                  gs.gsColor.Orange,
                  TextureMgr.AlignOPT.RIGHT_MID, 0, 1,true,-1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_KOREA);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 182 * GuiControl.SCALE, mRect.center.y + 32 * GuiControl.SCALE,
          "x" + mReward.mRewardCount,
          Color.white,
          TextureMgr.AlignOPT.RIGHT_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_KOREA);
        }

        // The base class draws last, after this panel's own art.
        base.Draw(mat);
    }

    /// <summary>
    /// Only the button's WholeReward argument is handled; the id is cast to ushort for the request.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "WholeReward")
        {
            Singleton<CNetwork>.Instance.GAME_REQ_DAILY_MISSION_GET_WHOLE_REWARD((ushort)Singleton<DailyMissionMgr>.Instance.mTotalMissionID);
        }
    }
}
