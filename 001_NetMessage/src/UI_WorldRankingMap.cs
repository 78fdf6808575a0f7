/*
 * Opens the world ranking map. It sets the game state, fills the screen, adds a UI_RightBorder4
 * board, hides avatars and removes club avatars. The board creates the map content only when its
 * opening animation action runs, before the base animation continues.
 */
using UnityEngine;

internal class UI_WorldRankingMap : GuiControl
{
    #region Method
    public UI_WorldRankingMap(GuiControl parent)
    {
        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GameState_Worldranking;

        // Init
        OriginalInfo adjRect = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(parent, adjRect);

        new UI_WorldRankMapBoard(this, TextureMgr.AlignOPT.CENTER_TOP, 60, 87, 130);

        // 아바타들 숨김
        Singleton<OutGameEntityManager>.Instance.HideAvatar();
        // 동호회 어바타 제거
        Singleton<OutGameEntityManager>.Instance.DestroyClub();
    }

    #endregion
}

public class UI_WorldRankMapBoard : UI_RightBorder4
{
    #region Method

    public UI_WorldRankMapBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
    }

    public override void ActionOpenAni()
    {
        new UI_WorldRankingMapBase(this, TextureMgr.AlignOPT.LEFT_TOP, 0, 0);
        base.ActionOpenAni();
    }


    #endregion
}
