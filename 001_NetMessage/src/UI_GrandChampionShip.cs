/*
 * Base class for championship screens, with an enum naming each screen.
 */
using UnityEngine;

public class UI_GrandChampionShip : UIBase
{
    public enum eGrandChampionShipUI
    {
        MAIN,
        START,
        RANKING,

        MAX
    };
}
