/*
 * Lists the selected tournament's quests as a vertical scroll area of UI_QuestAreaCtrl rows, and
 * pads short lists with placeholder backgrounds. The constructor loads the quests from
 * QuestManager and adds one row per quest. Outside the in-game state, it also asks QuestManager to
 * create each quest's reward, then dequeues one pending popup. Refresh rebuilds the rows from a
 * fresh quest list, and Draw fills empty slots up to three rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_QuestArea : GuiScrollY_EX1
{
    protected int _tourmentIndex;

    protected List<QuestData> _questList;

    protected TexInfo _nonQuestBG;

    public UI_QuestArea(GuiControl parent,
        int tournamentIdx,
        float marginx,
        float marginy,
        float sizex,
        float sizey,
        TextureMgr.AlignOPT alignOpt)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, 0f)
    {
        _tourmentIndex = LobbyActionMgr.Instance.SelectTournament.ID;
        _questList = new List<QuestData>();

        Tournament tournament = DivisionManager.Instance.GetTournament(_tourmentIndex);
        _questList = QuestManager.Instance.GetQuestList(_tourmentIndex, 0);

        // The negative spacing makes each placeholder step 18 scaled units shorter than the
        // background height, so the placeholders overlap.
        this.mHeightOffset = -18f * TextureMgr.Instance.SCALE;

        foreach (QuestData quest in _questList)
        {
            new UI_QuestAreaCtrl(this, quest, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f);
            if (CEngine.Instance.IsInGameState() == false)
            {
                QuestManager.Instance.CreateReward(quest.mIndex, false);
            }
        }

        PopUpQueMgr.Instance.Dequeue();

        _nonQuestBG = TaiManager.Instance.GetInfo("ios_img_select_quest_list_bg");
    }

    public override void Refresh()
    {
        base.Refresh();

        // An area that was built with no rows is never rebuilt here, even if quests exist by now.
        if (this.mChildren.Count <= 0)
            return;

        DelChild();
        _questList = QuestManager.Instance.GetQuestList(_tourmentIndex, 0);
        foreach (QuestData quest in _questList)
        {
            new UI_QuestAreaCtrl(this, quest, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f);
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        float SCALE = TextureMgr.Instance.SCALE;

        float childrenLength = 0;
        if (mChildren == null)
        {
            LogManager.Instance.LogCrash("UI_QuestArea - mChildren is null");
            return;
        }
            
        // Slots are counted from 1, and slot i gets a placeholder only when fewer than i rows
        // exist. The y offset advances on every slot, whether or not a placeholder is drawn there.
        // With one row, Height 100 and SCALE 1, the step is 100 - 18 = 82, so placeholders land at
        // y+82 and y+164. With three or more rows, nothing is drawn.
        if (mChildren.Count < 3)
        {
            for (int i = 1; i <= 3; i++)
            {
                if (mChildren.Count < i)
                {
                    TextureMgr.Instance.DrawInfo(_nonQuestBG, new UnityEngine.Vector2(mRect.x, mRect.y + childrenLength), TextureMgr.AlignOPT.LEFT_TOP);
                }
                childrenLength += ((_nonQuestBG.Height * SCALE) + (mHeightOffset));
            }
        }
    }
}
