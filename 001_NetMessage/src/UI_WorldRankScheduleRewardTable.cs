/*
 * Empty control; its constructor neither calls Init nor adds children.
 */
using UnityEngine;

public class UI_WorldRankScheduleRewardTable : GuiControl
{
    public UI_WorldRankScheduleRewardTable()
    {

    }
}
