using System;
using System.Collections.Generic;
using NetMessage;
using Xunit;

namespace Game.Tests.Social
{
    [Collection("Social")]
    public class FriendTests
    {
        static FriendData Friend(long uid, int score, int point, bool record = true)
        {
            FriendData data = new FriendData();
            data.uid = uid;
            if (record)
            {
                data.rankInfo.courseIndex = 1;
                data.rankInfo.score = score;
                data.rankInfo.point = point;
            }
            return data;
        }

        // Rules: the invite gauge's end is the largest active tier; a reward is due only on a tier's
        // exact count.
        [Fact]
        public void InviteRewardTiersGiveTheMaxAndExactThresholds()
        {
            string tier = "<Invitation_Info ACTIVE=\"{0}\" Group_Index=\"0\" Invite_Count=\"{1}\" Coordinate_Count=\"0,0\" Size_Count=\"1\" Color_Count=\"255,255,255\" Reward_Type=\"GP\" Reward_Value=\"0\" Reward_Count=\"100\" Coordinate_Reward=\"0,0\" Size_Reward=\"1\" Color_Reward=\"255,255,255\"/>";
            TestData.UseScripts("test_community", "<db><Invitation_Control_Set><Invitation_Control_Info New_Notice=\"false\" Facebook_Active=\"false\" Hive_Active=\"true\"/></Invitation_Control_Set><Invitation_Set>"
                + string.Format(tier, "true", 3) + string.Format(tier, "true", 10) + string.Format(tier, "false", 20) + "</Invitation_Set></db>");
            CommunityMgr community = new CommunityMgr();
            community.Parse("GAMEDATA/test_community");
            community.PlatformType = gs.eFRIEND_PLAFORM_TYPE.GENERAL_FRIEND;

            Assert.Equal(10, community.GetMaxInviteCnt(CommunityData.eEVENTVIEW_KEY.eSERVERINDEX));
            community.BasicInviteCnt = 3;
            Assert.True(community.RewardCheck(CommunityData.eEVENTVIEW_KEY.eSERVERINDEX));
            community.BasicInviteCnt = 4;
            Assert.False(community.RewardCheck(CommunityData.eEVENTVIEW_KEY.eSERVERINDEX));
        }

        // Rule: an invite time of a friend type out of range is now.
        [Fact]
        public void InviteTimeOfAnUnknownFriendTypeIsNow()
        {
            FriendHubData data = new FriendHubData();
            data.eFriendType = FriendHubData.TYPE_FRIEND.FRIEND_TYPE_MAX;
            DateTime before = DateTime.Now;
            DateTime time = Singleton<FriendManager>.Instance.LoadHubFriendInviteTime(data);
            Assert.InRange(time, before, DateTime.Now);
        }

        // Rule: the ranking list is the friends plus the player (not for a guest), in ranking order,
        // numbered from 1.
        [Fact]
        public void RankingListAddsThePlayerUnlessGuestAndNumbersTheRows()
        {
            FriendManager friends = Singleton<FriendManager>.Instance;
            LoginData login = Singleton<LoginData>.Instance;
            friends.ClearLists();
            friends.SetFriendList(FriendManager.eFriendState.FRIEND, Friend(2, 72, 10));
            friends.SetFriendList(FriendManager.eFriendState.FRIEND, Friend(3, 70, 5));

            login.guestlogin = 1;
            List<FriendData> guest = friends.GetMyFriendsForRank();
            Assert.Equal(new long[] { 3, 2 }, guest.ConvertAll(f => f.uid).ToArray());
            Assert.Equal(new[] { 1, 2 }, guest.ConvertAll(f => f.rank).ToArray());

            login.guestlogin = 0;
            login.uid = 9;
            friends.m_kMyRankInfo = Friend(9, 71, 0).rankInfo;
            List<FriendData> mine = friends.GetMyFriendsForRank();
            Assert.Equal(new long[] { 3, 9, 2 }, mine.ConvertAll(f => f.uid).ToArray());
            Assert.Equal(2, mine[1].rank);
            friends.ClearLists();
        }

        // Data: the shipped invite table parses: the invite platform is on and the gauge ends at
        // its largest tier.
        [Fact]
        public void ShippedCommunityScriptParses()
        {
            TestData.UseGameData();
            CommunityMgr community = new CommunityMgr();
            Assert.True(community.HiveActive);
            community.PlatformType = gs.eFRIEND_PLAFORM_TYPE.GENERAL_FRIEND;
            Assert.Equal(10, community.GetMaxInviteCnt(CommunityData.eEVENTVIEW_KEY.eSERVERINDEX));
        }

        // Rule: a new round that ranks the player above the old record returns the friend just
        // passed (the one right below the new round); a round that ranks no better returns none.
        [Fact]
        public void NewRoundReturnsTheFriendJustPassed()
        {
            FriendManager friends = Singleton<FriendManager>.Instance;
            friends.ClearLists();
            friends.SetFriendList(FriendManager.eFriendState.FRIEND, Friend(2, 72, 10));
            friends.SetFriendList(FriendManager.eFriendState.FRIEND, Friend(3, 70, 5));
            Singleton<LoginData>.Instance.uid = 9;
            friends.m_kMyRankInfo = Friend(9, 74, 0).rankInfo;
            RANK_INFO round = new RANK_INFO();
            round.courseIndex = 1;
            round.score = 71;

            FriendData me;
            Assert.Equal(2, friends.CheckMyNewRank(round, out me).uid);
            Assert.Equal(9, me.uid);
            Assert.Equal(2, me.rank);

            round.score = 75;
            Assert.Null(friends.CheckMyNewRank(round, out me));
            friends.ClearLists();
        }
    }
}
