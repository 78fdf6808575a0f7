/*
 * A selectable button for one enemy guild in the guild-war match list, carrying that guild's id,
 * name and a rating that it draws under its label as "x" plus the rating. Clicking it checks
 * whether the local player is guild master. For a master, it stores the guild's id in GuildWarMgr
 * and then opens an OK/Cancel confirmation naming the guild. Anyone else gets an OK notice
 * instead.
 */
using UnityEngine;

public class UI_GuildWarEnemySelectButton : Gui2ImgTextBtn
{
    public int m_nGuildUniqueID = 0;
    public string m_strEnemyGuildName = string.Empty;
    public float m_fRating = 0.0f;

    /// <summary>
    /// The id, name and rating are kept only for drawing and for the click; the text, images,
    /// alignment and margins go straight to the base button.
    /// </summary>
    public UI_GuildWarEnemySelectButton(GuiControl parent, string aEnemyGuildName, int aGuildUniqueID, float aRating, string imgName,
                                  string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt,
                                  float marginx, float marginy)
        : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_GUILD_WAR_ENEMY_SELECT, 0.8f, false)
    {
        m_nGuildUniqueID = aGuildUniqueID;
        m_strEnemyGuildName = aEnemyGuildName;
        m_fRating = aRating;
    }

    protected override void DrawText()
    {
        TextureMgr.Instance.DrawFont(mFontName, mRect.center.x, mRect.y + 25f * GuiControl.SCALE, mBtnText, Color.black, TextureMgr.AlignOPT.CENTER_MID, 1, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.KOREAN);

        // The rating uses the "0.0" format, so 2f is shown as "x2.0" and 1.5f as "x1.5". It sits
        // 20 scaled pixels right of centre and 52 below the top.
        TextureMgr.Instance.DrawFont(mFontName, mRect.center.x + 20f * GuiControl.SCALE, mRect.y + 52f * GuiControl.SCALE
                                    , "x" + m_fRating.ToString("0.0"), new Color(0.4f, 0.070588239f, 0.070588239f), TextureMgr.AlignOPT.CENTER_MID, 1, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.KOREAN);
    }
    public override void ClickAction()
    {
        // The base click runs first, before the master check.
        base.ClickAction();

        // 길드장만 선택 가능함
        if (Singleton<GuildManager>.Instance.IsGuildMaster())
        {
            string aMessage = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2368", false), m_strEnemyGuildName);
            // The id is stored before the dialog is created, so it is already set while the
            // confirmation is open.
            Singleton<GuildWarMgr>.Instance.m_nMatchingTimeGuildWarUniqueID = m_nGuildUniqueID;
            new UI_MessageBoxOKCancel(aMessage, ConstEHeader.EHTYPE.UI_GUILD_WAR_ENEMY_MATCHING_OK, ConstEHeader.EHTYPE.UI_GUILD_WAR_ENEMY_SELECT, false, eMsgBoxAlign.CENTER);
        }
        else
        {
            // Non-masters get only an OK box, and the shared id is left unchanged.
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2393", false), ConstEHeader.EHTYPE.UI_GUILD_WAR_ENEMY_SELECT, null);
            return;
        }
    }
}
