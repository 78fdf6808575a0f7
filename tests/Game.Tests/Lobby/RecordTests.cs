// Job 36 (my records): what the shots of a round add to the player's records, and the best course record.
using gs;
using UnityEngine;
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class RecordTests
    {
        /// <summary>
        /// Every shot leaves remainDistance 3, so any near-pin distance recorded is 3.
        /// </summary>
        static global::NetMessage.SHOT_INFO_EX Shot(CLUBTYPE club, TERRAINTYPE from, TERRAINTYPE to, float distance)
        {
            global::NetMessage.SHOT_INFO_EX shot = new global::NetMessage.SHOT_INFO_EX();
            // The club is converted with GetServerClubType before the cast to sbyte.
            shot.clubType = (sbyte)CUtil.Instance.GetServerClubType(club);   // the shot info carries the server's club type
            shot.startAreaType = (sbyte)from;
            shot.endAreaType = (sbyte)to;
            shot.distance = distance;
            shot.remainDistance = 3f;
            return shot;
        }

        [Fact]
        public void PuttsCountOnlyFromTheGreenAndFreePracticeAndLongPuttingAddNothing()
        {
            // A GameObject carrying CEngine gives CEngine.Instance something to set GAMESTATE on.
            // The finally block destroys it.
            GameObject engine = new GameObject("Engine");
            engine.AddComponent<CEngine>();
            try
            {
                RoomManager room = Singleton<RoomManager>.Instance;
                // A fresh ROOM_INFO and the NORMAL rule give the state in which shots are
                // recorded.
                room.RoomInfo = new global::NetMessage.ROOM_INFO();
                room.m_eCurrentInGameRule = global::eGAME_RULE.NORMAL;
                CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_INGAME;
                RecordDataManager records = new RecordDataManager();

                // The four shots are a 230 drive from the tee to the fairway, an iron to the
                // green, a putt from the semi-rough and an 8 putt from the green into the hole.
                // The expected results are a shot count of 2, one putt and a longest putt of 8
                // (the semi-rough putt is not counted), one near-pin at 3, and one fairway hit.
                records.AccrueRecordData(Shot(CLUBTYPE.CT_1W, TERRAINTYPE.TT_TGREEN, TERRAINTYPE.TT_FAIRWAY, 230f));
                records.AccrueRecordData(Shot(CLUBTYPE.CT_9I, TERRAINTYPE.TT_FAIRWAY, TERRAINTYPE.TT_GREEN, 120f));
                records.AccrueRecordData(Shot(CLUBTYPE.CT_SP, TERRAINTYPE.TT_SEMIROUGH, TERRAINTYPE.TT_GREEN, 5f));   // a putt from off the green
                records.AccrueRecordData(Shot(CLUBTYPE.CT_SP, TERRAINTYPE.TT_GREEN, TERRAINTYPE.TT_HOLE, 8f));
                Assert.Equal(2, records.mTempMyPersonalRecord.shot);
                Assert.Equal(230f, records.mTempMyPersonalRecord.maxDriveDist);
                Assert.Equal(8f, records.mTempMyPersonalRecord.maxDistancePutting);
                Assert.Equal(1, records.mTempMyCourseRecord.putting);
                Assert.Equal(1, records.mTempMyCourseRecord.nearPin);
                Assert.Equal(3f, records.mTempMyCourseRecord.nearPinDist);
                Assert.Equal(1, records.mTempMyCourseRecord.fairway);   // a par 4: the drive on the fairway counts

                // A 300 drive under the LONG_PUTTING rule and another in FreePractice must both
                // leave shot at 2 and maxDriveDist at 230.
                room.m_eCurrentInGameRule = global::eGAME_RULE.LONG_PUTTING;
                records.AccrueRecordData(Shot(CLUBTYPE.CT_1W, TERRAINTYPE.TT_TGREEN, TERRAINTYPE.TT_FAIRWAY, 300f));
                room.m_eCurrentInGameRule = global::eGAME_RULE.NORMAL;
                CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.FreePractice;
                records.AccrueRecordData(Shot(CLUBTYPE.CT_1W, TERRAINTYPE.TT_TGREEN, TERRAINTYPE.TT_FAIRWAY, 300f));
                Assert.Equal(2, records.mTempMyPersonalRecord.shot);
                Assert.Equal(230f, records.mTempMyPersonalRecord.maxDriveDist);
            }
            finally
            {
                // RoomInfo is reset to null so no later test sees this room.
                Singleton<RoomManager>.Instance.RoomInfo = null;
                Object.DestroyImmediate(engine);
            }
        }

        [Fact]
        public void TheBestCourseRecordIsTheLowestOfTheCoursesThatHoldItAndNoneIsNaN()
        {
            RecordDataManager records = new RecordDataManager();
            // With no course data at all, the best value is NaN.
            Assert.True(float.IsNaN(records.GetMyBestCourseData(RecordDataStruct.eCourseRecord.BestScore)));
            // Course 3 holds only GIR, so BestScore is the lower of 72 and 68. Course 3's missing
            // BestScore must not turn the result into NaN.
            records.SetMyCourseData(1, RecordDataStruct.eCourseRecord.BestScore, 72f);
            records.SetMyCourseData(2, RecordDataStruct.eCourseRecord.BestScore, 68f);
            records.SetMyCourseData(3, RecordDataStruct.eCourseRecord.GIR, 10f);
            Assert.Equal(68f, records.GetMyBestCourseData(RecordDataStruct.eCourseRecord.BestScore));
            Assert.Equal(10f, records.GetMyBestCourseData(RecordDataStruct.eCourseRecord.GIR));
        }
    }
}
