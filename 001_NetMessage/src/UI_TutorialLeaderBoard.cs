using UnityEngine;

/// <summary>
/// The intro round's leaderboard after its hole; a touch goes on with the intro.
/// </summary>
public class UI_TutorialLeaderBoard : UI_LeaderBoard
{
    public UI_TutorialLeaderBoard(GuiControl parent, bool bHoleEnd)
        : base(parent, bHoleEnd, bHoleEnd)
    {
    }
}
