/*
 * The quest is looked up by index, first among the regular quests and then among the world career
 * ones. Draw shows its background, the localized text at left and the progress over the count
 * asked at right. When built as a popup, Update sums timeElapsed and asks QuestManager to remove
 * the progress UI once the sum reaches SHOW_TIME. Otherwise the control stays until something else
 * removes it.
 */
using gs;
using UnityEngine;

/// <summary>
/// A quest's progress (text, count against the count asked, clear mark); as a floating popup in a
/// round it goes after a few seconds.
/// </summary>
public class UI_QuestInGameProgress : GuiControl
{
    /// <summary>
    /// Compared with the running sum of the timeElapsed values passed to Update.
    /// </summary>
    private const int SHOW_TIME = 3000;

    private TexInfo m_texBG;
    private QuestData m_kQuest;
    private bool m_bPopup;
    private int m_iElapsed = 0;

    public UI_QuestInGameProgress(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int questIdx, bool bPopup)
    {
        m_texBG = TaiManager.Instance.GetInfo("ios_img_quest_ingame_bg");
        // The size comes from the background texture, placed in the parent by alignOpt and the
        // margins.
        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_texBG.Width, m_texBG.Height);
        Init(parent, info);

        m_bPopup = bPopup;
        m_kQuest = Singleton<QuestManager>.Instance.GetDataIndex(questIdx);
        // If neither lookup finds the quest, m_kQuest stays null and Draw shows only the
        // background.
        if (m_kQuest == null)
            m_kQuest = Singleton<QuestManager>.Instance.GetDataIndexWorldCareer(questIdx);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        if (!m_bPopup)
            return;

        m_iElapsed += timeElapsed;
        // Removal goes through QuestManager, not this control's own Destroy; until it happens,
        // each later frame asks again, since the sum stays past SHOW_TIME.
        if (m_iElapsed >= SHOW_TIME)
            Singleton<QuestManager>.Instance.DestoryInGameProgressUI();
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(m_texBG, new Vector2(mRect.x, mRect.y), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        base.Draw(mat);
        // Children draw before the text, and a missing quest or progress returns after the
        // background.
        if (m_kQuest == null || m_kQuest._questProgress == null)
            return;

        string text = Singleton<LocalizedMgr>.Instance.GetLocalText(m_kQuest._questTextKey);
        string count = string.Format("{0}/{1}", m_kQuest._questProgress.ProgressCount, m_kQuest._count);
        // A nonzero _clearQuest turns both labels orange; progress 2 of a count of 5 shows as 2/5.
        Color color = (m_kQuest._clearQuest != 0) ? gsColor.Orange : Color.white;
        TextureMgr.Instance.DrawFont("font20", mRect.x + 10 * SCALE, mRect.center.y, text, color, TextureMgr.AlignOPT.LEFT_MID);
        TextureMgr.Instance.DrawFont("font20", mRect.xMax - 10 * SCALE, mRect.center.y, count, color, TextureMgr.AlignOPT.RIGHT_MID);
    }
}
