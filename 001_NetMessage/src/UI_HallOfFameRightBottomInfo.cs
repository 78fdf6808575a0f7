/*
 * Info box that shows either the logged-in player's name and guild or, once a member's details are
 * passed in, the selected member's name and guild. ResetUI switches between the two modes: a null
 * detail means the player, a non-null one means the member chosen in the list. Only in member mode
 * are HallOfFameManager's models replaced from that detail. The background image also follows the
 * mode, and a static Instance refers to the live box until onDestroy.
 */
using System;
using UnityEngine;

public class UI_HallOfFameRightBottomInfo : GuiControl
{
    private TexInfo mBottomUI_Player;
    private TexInfo mBottomUI_Target;

    private NetMessage.HOLE_OF_RECORD_MEMBER_DETAIL mHOLE_OF_RECORD_MEMBER_DETAIL;

    private string mName = string.Empty;
    private string mGuildName = string.Empty;

    private Color lYearAndMonthColor = new Color(1f, 0.90588236f, 0.4745098f);
    private Color lGuildNameColor = new Color(1f, 0.7529412f, 0.015686275f);

    public static UI_HallOfFameRightBottomInfo Instance = null;
    public UI_HallOfFameRightBottomInfo(GuiControl parent, TextureMgr.AlignOPT aAlign, float aX, float aY)
    {
        Instance = this;
        TexInfo imgPhotoFrame = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
        mBottomUI_Player = TaiManager.Instance.GetInfo("ios_record_info_02");
        mBottomUI_Target = TaiManager.Instance.GetInfo("ios_record_info_01");
        // Box size comes from the player background, and the target background is drawn at the
        // same top-left.
        OriginalInfo rect = TextureMgr.AdjRect(parent, aAlign, aX, aY, mBottomUI_Player.Width, mBottomUI_Player.Height);
        Init(parent, rect);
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
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 75f * SCALE, mName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.08f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 103f * SCALE, mGuildName, lGuildNameColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);
        base.Draw(mat);
    }

    /// <summary>
    /// The null default lets the constructor call this with no detail to show the player.
    /// </summary>
    public void ResetUI(NetMessage.HOLE_OF_RECORD_MEMBER_DETAIL aHOLE_OF_RECORD_MEMBER_DETAIL = null)
    {
        DelChild();

        mHOLE_OF_RECORD_MEMBER_DETAIL = aHOLE_OF_RECORD_MEMBER_DETAIL;

        if (aHOLE_OF_RECORD_MEMBER_DETAIL != null)
        {
            // The detail's guild name is converted with CUtilPlugin.MakeString; a null or empty
            // result falls back to a localised text.
            String lGuildName = CUtilPlugin.Instance.MakeString(aHOLE_OF_RECORD_MEMBER_DETAIL.guildName);
            if (String.IsNullOrEmpty(lGuildName))
            {
                mGuildName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2108");
            }
            else
            {
                mGuildName = lGuildName;
            }    

            // The name comes from the record stored by the touched list row, not from the detail,
            // so m_SelectedHallOfFameRecord must be set before a detail is passed in.
            mName = Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameRecord.m_strLoginId;
        }
        else
        {
            mName = Singleton<LoginData>.Instance.GetLoginID();
            
            // Without guild info the player gets the same fallback text as a member with no guild.
            if (Singleton<GuildManager>.Instance.guildInfo != null)
            {
                mGuildName = Singleton<GuildManager>.Instance.GetMyGuildName();
            }
            else
            {
                mGuildName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2108");
            }

        }
        //리셋 
        if (mHOLE_OF_RECORD_MEMBER_DETAIL != null)
        {
            // Old models are removed before new ones are set; in player mode the models stay as
            // they are.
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
