/*
 * Builds a panel with one UI_QuestInGameProgress row per quest, sized to the background height
 * times the quest count. It clears QuestManager's _bProgressTailUI while the panel exists and sets
 * it back in onDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using gs;
using NetMessage;

public class UI_QuestProgressAll : GuiControl 
{
    private TexInfo _texBg;
    private List<QuestData> _mQuestList = new List<QuestData>();

    public UI_QuestProgressAll(GuiControl parent, List<QuestData> questList)
    {
        _texBg = TaiManager.Instance.GetInfo("ios_img_questtalk_bg2");

		OriginalInfo rect = TextureMgr.AdjRect(new Rect(0, 0, _texBg.Width, _texBg.Height * questList.Count ));
        base.Init(parent, rect);

        // Rows start 10 units down and move down by one background height per quest.
        float _posY = 10;
        foreach (QuestData data in questList)
        {
            new UI_QuestInGameProgress(this, TextureMgr.AlignOPT.LEFT_TOP, 10, _posY, data.mIndex, false);
            _posY += _texBg.Height;
        }

		Singleton<QuestManager>.Instance._bProgressTailUI = false;
	}

	public override void onDestroy()
	{
		Singleton<QuestManager>.Instance._bProgressTailUI = true;

		base.onDestroy ();
	}
}
