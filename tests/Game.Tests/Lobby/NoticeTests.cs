// Job 2 (notices, banners, alarms): the notice's client version check and the lobby banners' show windows.
using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class NoticeTests
    {
        /// <summary>
        /// Writes the notice's version into the private m_strVersion, then asks whether the
        /// client's own version (gs.CConst.CL_STR_VERSION_) counts as newest against it.
        /// </summary>
        static bool Newest(string noticeVersion)
        {
            NoticeManager notice = new NoticeManager();
            TestData.Set(notice, "m_strVersion", noticeVersion);
            return notice.IsNewestClientVersion();
        }

        [Fact]
        public void TheClientsOwnVersionIsTheNewest()
        {
            Assert.True(Newest(gs.CConst.CL_STR_VERSION_));
        }

        [Fact]
        public void EachPartIsComparedOnItsOwnAndTheCountsMustMatch()
        {
            // Raises only the last dot-separated part by one. For a version of "1.2.3" that gives
            // "1.2.4", a notice ahead of the client, so the check must be false.
            string[] parts = gs.CConst.CL_STR_VERSION_.Split('.');
            int last = int.Parse(parts[parts.Length - 1]);
            parts[parts.Length - 1] = (last + 1).ToString();
            Assert.False(Newest(string.Join(".", parts)));
            // Adding ".0" leaves the value the same but changes the number of parts, and that
            // alone is expected to give false.
            Assert.False(Newest(gs.CConst.CL_STR_VERSION_ + ".0"));
            Assert.True(Newest("0.0.0"));
            // A part that is not a number is expected to leave the client counted as newest, the
            // same as "0.0.0".
            Assert.True(Newest("x.0.0"));
        }

        /// <summary>
        /// Indexed by (int)DayOfWeek, where Sunday is 0, so Days[d] is the name of weekday d.
        /// </summary>
        static readonly string[] Days = { "SUN", "MON", "TUE", "WED", "THU", "FRI", "SAT" };

        // One banner a priority (each alone in its group, so the weighted pick takes it).
        static string Banner(int index, string levels, string grades, DateTime start, DateTime end, string startWeek, string endWeek)
        {
            // Index and Priority both take the banner's number and Priority_Percent is 100, so
            // each banner is picked alone in its group. S_Time and E_Time are "NONE", so only the
            // days and weekdays bound it. The levels and grades arguments are "min,max" strings
            // split at the comma.
            return "<BannerInfo Active=\"TRUE\" Index=\"" + index + "\" Priority=\"" + index + "\" Priority_Percent=\"100\" Background_Image=\"\" Banner_Text_Key=\"\""
                + " Text_Type_1=\"NONE\" Text_Detail_1=\"\" Text_Type_2=\"NONE\" Text_Detail_2=\"\" Text_Type_3=\"NONE\" Text_Detail_3=\"\""
                + " Banner_Text_Size=\"20\" Banner_Text_Align_X=\"CENTER\" Banner_Text_Align_Y=\"MIDDLE\" Banner_Image=\"\" Touch_Action=\"NONE\" Action_Target=\"\""
                + " S_Week=\"" + startWeek + "\" S_Day=\"" + start.ToString("yyyy-MM-dd") + "\" S_Time=\"NONE\" E_Week=\"" + endWeek + "\" E_Day=\"" + end.ToString("yyyy-MM-dd") + "\" E_Time=\"NONE\""
                + " Level_Min=\"" + levels.Split(',')[0] + "\" Level_Max=\"" + levels.Split(',')[1] + "\" Grade_Min=\"" + grades.Split(',')[0] + "\" Grade_Max=\"" + grades.Split(',')[1] + "\""
                + " Change_Time=\"5\" Active_Condition=\"\" Contition_Value=\"\"/>";
        }

        [Fact]
        public void ABannerShowsInsideItsLevelGradeDateAndWeekdayWindows()
        {
            Singleton<TimeManager>.Instance.SetStartTime();
            DateTime today = Singleton<TimeManager>.Instance.GetCurrentTime().Date;
            int d = (int)today.DayOfWeek;
            // The day before is (d + 6) % 7, so it wraps: for Sunday (0) it gives 6, Saturday. The
            // next day is (d + 1) % 7.
            string all = "ALL", from = Days[d], toYesterday = Days[(d + 6) % 7], fromTomorrow = Days[(d + 1) % 7];
            string rows =
                Banner(1, "1,10", "0,20", today.AddDays(-1), today, all, all)             // shown
                + Banner(2, "6,10", "0,20", today.AddDays(-1), today, all, all)           // level 5 is below it
                + Banner(3, "1,10", "3,20", today.AddDays(-1), today, all, all)           // grade 2 is below it
                + Banner(4, "1,10", "0,20", today.AddDays(-2), today.AddDays(-1), all, all) // ended yesterday
                + Banner(5, "1,10", "0,20", today.AddDays(1), today.AddDays(2), all, all)   // starts tomorrow
                + Banner(6, "1,10", "0,20", today, today, from, toYesterday)              // every day from today round to yesterday
                + Banner(7, "1,10", "0,20", today, today, fromTomorrow, toYesterday);     // every day but today
            // Installs the XML under the name MainBannerScript, which Parse below reads as
            // "GAMEDATA/MainBannerScript".
            TestData.UseScript("MainBannerScript", "<db><System_Set><SystemInfo Active=\"TRUE\" Max_Page=\"5\" Time_Active=\"TRUE\"/></System_Set><Banner_Set>" + rows + "</Banner_Set></db>");
            // The player's level 5 and grade 2 are what the banners' level and grade bounds are
            // compared against.
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level = 5;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade = 2;

            LobbyBannerMgr mgr = new LobbyBannerMgr();
            Assert.True(mgr.Parse("GAMEDATA/MainBannerScript"));
            List<int> shown = mgr.GetLobbyBannerShowList().ConvertAll(b => b.mIndex);
            // Only banners 1 and 6 are expected, in index order. Banner 6's weekday window runs
            // from today round to yesterday, which covers all seven days. Banner 7's window covers
            // every day except today.
            Assert.Equal(new[] { 1, 6 }, shown);
        }
    }
}
