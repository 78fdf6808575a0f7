// The round's data tables as shipped in 001_NetMessage/Resources, read by the program's own readers.
using Xunit;

namespace Game.Tests.Round
{
    [Collection("Round")]
    public class RoundDataTests
    {
        // GaugeInfo: the nice and good bands meet halfway between CoolMax and CoolMin, the perfect
        // band has no width, and every club has its nice-zone factor.
        [Fact]
        public void GaugeInfoGivesTheImpactBandsOfEachLie()
        {
            RoundCollection.ShippedData();
            CGaugeData gauge = CGaugeData.Instance;
            int fairway = (int)gs.GAUGEFACTORTYPE.GF_FAIRWAY;
            Assert.Equal(45f, gauge.fNiceZoneTime[fairway]);
            Assert.Equal(100f, gauge.fImpactZoneMaxDistPercent[(int)gs.IMPACTZONE.IZ_NICE, fairway]);
            Assert.Equal(100f, gauge.fImpactZoneMaxDistPercent[(int)gs.IMPACTZONE.IZ_PERFECT, fairway]);
            Assert.Equal(100f, gauge.fImpactZoneMinDistPercent[(int)gs.IMPACTZONE.IZ_PERFECT, fairway]);
            Assert.Equal(97.5f, gauge.fImpactZoneMinDistPercent[(int)gs.IMPACTZONE.IZ_NICE, fairway]);
            Assert.Equal(97.5f, gauge.fImpactZoneMaxDistPercent[(int)gs.IMPACTZONE.IZ_GOOD, fairway]);
            Assert.Equal(95f, gauge.fImpactZoneMinDistPercent[(int)gs.IMPACTZONE.IZ_GOOD, fairway]);
            Assert.Equal(62f, gauge.fImpactZoneMinDistPercent[(int)gs.IMPACTZONE.IZ_MISS, fairway]);
            Assert.Equal(0.8f, gauge.fNiceZoneTimeClubFactor[fairway, (int)gs.CLUBTYPE.CT_1W]);
            Assert.Equal(1.3f, gauge.fNiceZoneTimeClubFactor[fairway, (int)gs.CLUBTYPE.CT_SP]);
            // the last lie of the table was read too
            Assert.Equal(42f, gauge.fNiceZoneTime[(int)gs.GAUGEFACTORTYPE.GF_SEMIROUGHFLOATSHOT]);
        }

        [Fact]
        public void ShotScriptGivesTheSpreadAndTheControlPoints()
        {
            RoundCollection.ShippedData();
            CShotScript shot = CShotScript.Instance;
            Assert.Equal(1f, shot.m_CShotSetData.m_fPerfectShot);
            Assert.Equal(4f, shot.m_CShotSetData.m_fNormalShot_Angle);
            Assert.Equal(20, shot.m_CShotControlSetData.m_nCPPlusMax);
            Assert.Equal(-20, shot.m_CShotControlSetData.m_nCPMinusMax);
            Assert.Equal(3, shot.m_CNormalShotSetData.Count);
        }

        // ShotDataScript_C000: for each tee the paths are grouped by their number of shots, two
        // cases each, and the last shot of a path ends in the hole's cup.
        [Fact]
        public void ShotDataGivesTheAIPathsOfAHoleForItsCup()
        {
            RoundCollection.ShippedData();
            CShotDataScript data = new CShotDataScript();
            data.InitHole(0, 1, 1);
            int caseIndex = data.GetRandomCase(1, 4);
            Assert.InRange(caseIndex, 1, 2);
            for (int shot = 1; shot <= 4; shot++)
                Assert.NotNull(data.GetShotData(1, 4, caseIndex, shot));
            CShotDataShotEntity last = data.GetShotData(1, 4, caseIndex, 4);
            Assert.Equal(0f, last.m_fShotResultx);
            Assert.Equal(350f, last.m_fShotResultz);
            Assert.Null(data.GetShotData(1, 4, caseIndex, 5));
            // no path of 9 shots, and a tee the course has not
            Assert.Equal(-1, data.GetRandomCase(1, 9));
            Assert.Equal(-1, data.GetRandomCase(7, 4));

            // the second cup of the hole has its own paths
            CShotDataScript cup2 = new CShotDataScript();
            cup2.InitHole(0, 1, 2);
            CShotDataShotEntity end = cup2.GetShotData(2, 3, 1, 3);
            Assert.Equal(3f, end.m_fShotResultx);
            Assert.Equal(355f, end.m_fShotResultz);
        }

        // RewardData: the GP of each shot result on course 0; a course with no row gives 0. The
        // single table multiplies the 9-hole round 3 times.
        [Fact]
        public void RewardDataGivesTheGPOfShotResultsAndTheHoleBonus()
        {
            RoundCollection.ShippedData();
            CRewardData reward = new CRewardData();
            Assert.True(reward.Parse("GAMEDATA/RewardData"));
            Assert.Equal(15, reward.GetGPShotResultPoint(0, gs.GPSHOTRESULTTYPE.BIRDIE));
            Assert.Equal(200, reward.GetGPShotResultPoint(0, gs.GPSHOTRESULTTYPE.HOLEINONE));
            Assert.Equal(0, reward.GetGPShotResultPoint(0, gs.GPSHOTRESULTTYPE.OB));
            Assert.Equal(0, reward.GetGPShotResultPoint(5, gs.GPSHOTRESULTTYPE.BIRDIE));
            // PASSHOLE lies past the 18 slots of the table
            Assert.Equal(0, reward.GetGPShotResultPoint(0, gs.GPSHOTRESULTTYPE.PASSHOLE));
            Assert.Equal(3, reward.GetNeedHeart(9, (gs.Tournament.GAME_TYPE)0, global::NetMessage.eGAME_MODE_.GAME_MODE_STROKE));
            Assert.Equal(0, reward.GetNeedHeart(4, (gs.Tournament.GAME_TYPE)0, global::NetMessage.eGAME_MODE_.GAME_MODE_STROKE));
            Assert.Equal(5, reward.MaxCoinList.Count);
        }

        // A tournament's entry costs the hearts of its hole count in the shipped reward data: the
        // room asks the data the game parsed, so a 3-hole round costs 1 and a player with none
        // lacks 1.
        [Fact]
        public void ATournamentsEntryCostsTheHeartsOfItsHoles()
        {
            RoundCollection.ShippedData();
            Tournament tour = new Tournament();
            tour.m_byHoleCount = 3;
            tour.m_eGameType = gs.Tournament.GAME_TYPE.GAME_TYPE_SINGLE;
            RoomManager room = new RoomManager();
            Assert.Equal(1, room.GetNeedHeart(tour));
            room.MyPlayer.m_MyInfo.drink = 0;
            Assert.Equal(1, room.GetNeedFeeClient(tour));
            room.MyPlayer.m_MyInfo.drink = 2;
            Assert.Equal(0, room.GetNeedFeeClient(tour));
        }

        [Fact]
        public void TerrainWeatherInfoGivesFrictionAndBouncePerLie()
        {
            RoundCollection.ShippedData();
            CTerrainWeatherInfo info = new CTerrainWeatherInfo();
            info.Load("GAMEDATA/TerrainWeatherInfo");
            Assert.Equal(0.07f, info.TERRAINPHYSICS_MU[(int)gs.TERRAINGROUP.TG_GREEN]);
            Assert.Equal(0.9f, info.TERRAINPHYSICS_MU[(int)gs.TERRAINGROUP.TG_BUNKER]);
            Assert.Equal(0.6f, info.TERRAINPHYSICS_RH[(int)gs.TERRAINGROUP.TG_FAIRWAY]);
            Assert.Equal(0.05f, info.TERRAINPHYSICS_RV[(int)gs.TERRAINGROUP.TG_BUNKER]);
            // the green stops a ball sooner than the bunker lets it roll
            Assert.True(info.TERRAINPHYSICS_MU[(int)gs.TERRAINGROUP.TG_GREEN] < info.TERRAINPHYSICS_MU[(int)gs.TERRAINGROUP.TG_HEAVYROUGH]);
        }

        [Fact]
        public void FreeRoundingScriptOpensCourseZeroForPractice()
        {
            RoundCollection.ShippedData();
            FreeRoundingScript script = new FreeRoundingScript();
            Assert.True(script.Parse("GAMEDATA/FreeRoundingScript"));
            FreeRoundingScriptData course = script.GetData(0);
            Assert.NotNull(course);
            Assert.Equal(2559901, course.m_nPresetID);
            Assert.Equal(1, course.m_nStartTeePos);
            Assert.Equal(2, course.m_nEndTeePos);
            Assert.Equal(global::NetMessage.eMONEY_TYPE.MONEY_TYPE_SP, course.m_arrRewardType[4]);
            Assert.Equal(20, course.m_arrRewardValue[2]);
            Assert.Null(script.GetData(1));
        }

        // An AI player's time pattern: the number of shots made by a time is the first threshold
        // at or above it; past all ten, ten.
        [Fact]
        public void AITimePatternCountsTheShotsMadeByATime()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml("<p shot1=\"3\" shot2=\"5\" shot3=\"8\" shot4=\"12\" shot5=\"15\" shot6=\"20\" shot7=\"25\" shot8=\"30\" shot9=\"40\" shot10=\"50\" />");
            AITimePatern patern = new AITimePatern();
            Assert.True(patern.Parse(doc.DocumentElement));
            Assert.Equal(0, patern.GetShotCount(0));
            Assert.Equal(0, patern.GetShotCount(3));
            Assert.Equal(1, patern.GetShotCount(4));
            Assert.Equal(9, patern.GetShotCount(50));
            Assert.Equal(10, patern.GetShotCount(51));
        }
    }
}
