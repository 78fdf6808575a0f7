/*
 * Shows a name and guild line at the bottom right, either for the player or for a selected
 * hall-of-fame member. ResetUI with no argument fills in the player's login id and guild. With a
 * member detail, it takes the guild from the detail and the name from the manager's selected
 * record, and it swaps the displayed models. Draw picks the target or player background by whether
 * a detail is held. The static Instance points at the live panel until onDestroy.
 */
using UnityEngine;
using gs;

public class UI_HallOfFameRecordRightBottomInfo : GuiControl
{
    public static UI_HallOfFameRecordRightBottomInfo Instance = null;

    private TexInfo mBottomUI_Player;

    private TexInfo mBottomUI_Target;

    private NetMessage.HOLE_OF_RECORD_MEMBER_DETAIL mHOLE_OF_RECORD_MEMBER_DETAIL;

    private string mName = string.Empty;

    private string mGuildName = string.Empty;

    private Color lYearAndMonthColor = new Color(1f, 0.90588236f, 0.4745098f);

    private Color lGuildNameColor = new Color(1f, 0.7529412f, 0.015686275f);

    public UI_HallOfFameRecordRightBottomInfo(GuiControl parent, TextureMgr.AlignOPT aAlign, float aX, float aY)
    {
        Instance = this;
        TexInfo a = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
        mBottomUI_Player = TaiManager.Instance.GetInfo("ios_record_info_02");
        mBottomUI_Target = TaiManager.Instance.GetInfo("ios_record_info_01");
        // The panel is sized from the player background even when the target background is drawn.
        OriginalInfo b = TextureMgr.AdjRect(parent, aAlign, aX, aY, (float)mBottomUI_Player.Width, (float)mBottomUI_Player.Height);
        Init(parent, b);
        ResetUI();
    }

    public override void Draw(Material mat)
    {
        if (mHOLE_OF_RECORD_MEMBER_DETAIL != null)
        {
            TextureMgr.Instance.DrawInfo(mBottomUI_Target, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(mBottomUI_Player, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 75f * GuiControl.SCALE, mName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.08f, true, -1, true, false);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + -30f * GuiControl.SCALE, mRect.y + 103f * GuiControl.SCALE, mGuildName, lGuildNameColor, TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f, true, -1, true, false);
        base.Draw(mat);
    }

    public void ResetUI(NetMessage.HOLE_OF_RECORD_MEMBER_DETAIL aHOLE_OF_RECORD_MEMBER_DETAIL = null)
    {
        // Children are removed first, and the held detail is replaced even when the argument is
        // null.
        DelChild();
        mHOLE_OF_RECORD_MEMBER_DETAIL = aHOLE_OF_RECORD_MEMBER_DETAIL;
        if (aHOLE_OF_RECORD_MEMBER_DETAIL != null)
        {
            // A null or empty guild name from the detail falls back to a fixed localized text, the
            // same one used when the player has no guild.
            string a = CUtilPlugin.Instance.MakeString(aHOLE_OF_RECORD_MEMBER_DETAIL.guildName);
            if (string.IsNullOrEmpty(a))
            {
                mGuildName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2108", false);
            }
            else
            {
                mGuildName = a;
            }
            // m_SelectedHallOfFameRecord must be set beforehand, as the row touch handler does
            // before requesting the detail.
            mName = Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameRecord.m_strLoginId;
        }
        else
        {
            mName = Singleton<LoginData>.Instance.GetLoginID();
            if (Singleton<GuildManager>.Instance.guildInfo != null)
            {
                mGuildName = Singleton<GuildManager>.Instance.GetMyGuildName();
            }
            else
            {
                mGuildName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2108", false);
            }
        }
        // Models are replaced only for a member detail: old models are deleted before the new ones
        // are set, and a null reset leaves them untouched.
        if (mHOLE_OF_RECORD_MEMBER_DETAIL != null)
        {
            Singleton<HallOfFameManager>.Instance.DelModels();
            Singleton<HallOfFameManager>.Instance.SetModels(mHOLE_OF_RECORD_MEMBER_DETAIL);
        }
    }

    public override void onDestroy()
    {
        Instance = null;
        base.onDestroy();
    }
}
