// Job 42 (stat points): the stat board's recommendation spends the free points a round at a time: a point
// to impact while under power + 24, to control while under power + 40, to stamina while under half the
// power, and to power in a round that tops up none of them.
using System.Collections.Generic;
using Xunit;
using static ConstEHeader;

namespace Game.Tests.Lobby
{
    [Collection("Start")]
    public class StatBoardTests : IClassFixture<LobbyRun>
    {
        readonly LobbyRun m_Run;

        public StatBoardTests(LobbyRun run)
        {
            m_Run = run;
            m_Run.ToLobby();
        }

        // The points the board would add to power, impact, control and stamina (its columns' order).
        static int[] Recommended(ushort points, short power, short impact, short control, short stamina)
        {
            global::NetMessage.CHAR_INFO_ info = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
            info.abtPoint = points;
            info.ability = new short[4];
            info.ability[(int)global::NetMessage.eABILITY_TYPE.ABILITY_TYPE_POWER] = power;
            info.ability[(int)global::NetMessage.eABILITY_TYPE.ABILITY_TYPE_IMPACT] = impact;
            info.ability[(int)global::NetMessage.eABILITY_TYPE.ABILITY_TYPE_CONTROLL] = control;
            info.ability[(int)global::NetMessage.eABILITY_TYPE.ABILITY_TYPE_STAMINA] = stamina;
            UIManager.Instance.GetUIBase<UI_TopMenu>().OnMyInfo();
            LobbyRun.Frames(3);
            CSceneMgr.Instance.UIEvent(EHTYPE.EH_MOVE_MYINFO_STAT, string.Empty);
            LobbyRun.Frames(3);
            LobbyRun.Find<UI_StatusRecommendBtn>().ClickAction();
            List<GuiControl> columns = LobbyRun.Find<UI_MyInfo_StatBoard>().GetAllChildren().FindAll(c => c is UI_StatusAbility);
            return columns.ConvertAll(c => ((UI_StatusAbility)c).AddAbility).ToArray();
        }

        [Fact]
        public void TheRecommendationTopsUpImpactControlAndStaminaBeforePower()
        {
            Assert.Equal(new[] { 0, 4, 3, 3 }, Recommended(10, 20, 0, 0, 0));

            m_Run.ToLobby();
            // power 2 -> 3, stamina 1 -> 2 (half of 3, rounded up), power 3 -> 4
            Assert.Equal(new[] { 2, 0, 0, 1 }, Recommended(3, 2, 30, 50, 1));
        }
    }
}
