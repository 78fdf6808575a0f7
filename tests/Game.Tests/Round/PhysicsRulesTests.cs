// The ball's rules (job 7): the club's launch speed and angle, the spin, the fixed-step simulation
// and the replay of another player's shot.
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests.Round
{
    [Collection("Round")]
    public class PhysicsRulesTests
    {
        static CPhysics Physics()
        {
            RoundCollection.ShippedData();
            if (CEngine.Instance == null)
                new GameObject("Engine").AddComponent<CEngine>();
            return CPhysics.Instance;
        }

        static float ClubMaxBallSpeed(CPhysics physics, gs.CLUBTYPE club, float dist)
        {
            MethodInfo m = typeof(CPhysics).GetMethod("GetClubMaxBallSpeed", BindingFlags.Instance | BindingFlags.NonPublic);
            return (float)m.Invoke(physics, new object[] { club, dist });
        }

        // Rule: the angle and the speed (+50) go linearly from the club's shortest to its longest
        // distance; a distance below the shortest counts as the shortest, above 1.1 x the longest
        // as 1.1 x the longest.
        [Fact]
        public void ClubAngleAndSpeedFollowTheDistanceWithinItsBounds()
        {
            CPhysics physics = Physics();
            int c = (int)gs.CLUBTYPE.CT_7I;
            float min = gs.CConst.CLUBMINDIST[c], max = gs.CConst.CLUBMAXDIST[c];
            float a0 = gs.CConst.CLUBANGLEATMINDIST[c], a1 = gs.CConst.CLUBANGLEATMAXDIST[c];
            float s0 = gs.CConst.CLUBSPEEDATMINDIST[c], s1 = gs.CConst.CLUBSPEEDATMAXDIST[c];

            Assert.Equal(a0, physics.GetClubAngle(gs.CLUBTYPE.CT_7I, min), 3);
            Assert.Equal((a0 + a1) / 2f, physics.GetClubAngle(gs.CLUBTYPE.CT_7I, (min + max) / 2f), 3);
            Assert.Equal(a0, physics.GetClubAngle(gs.CLUBTYPE.CT_7I, min - 50f), 3);
            float capped = a0 + (a1 - a0) * (max * 1.1f - min) / (max - min);
            Assert.Equal(capped, physics.GetClubAngle(gs.CLUBTYPE.CT_7I, max * 3f), 3);

            Assert.Equal(s0 + 50f, ClubMaxBallSpeed(physics, gs.CLUBTYPE.CT_7I, min), 3);
            Assert.Equal(s1 + 50f, ClubMaxBallSpeed(physics, gs.CLUBTYPE.CT_7I, max), 3);
            Assert.Equal(s0 + (s1 - s0) * (max * 1.1f - min) / (max - min) + 50f, ClubMaxBallSpeed(physics, gs.CLUBTYPE.CT_7I, max * 2f), 3);
        }

        // Rule: backspin turns about the horizontal axis across the flight, side spin about up.
        [Fact]
        public void SpinTurnsAcrossTheFlight()
        {
            CPhysics physics = Physics();
            Vector3 spin = physics.MakeSpin(3000f, 200f, new Vector3(0f, 5f, 40f));
            Assert.Equal(-3000f, spin.x, 2);
            Assert.Equal(200f, spin.y, 2);
            Assert.Equal(0f, spin.z, 2);
            spin = physics.MakeSpin(3000f, 0f, new Vector3(40f, 0f, 0f));
            Assert.Equal(0f, spin.x, 2);
            Assert.Equal(3000f, spin.z, 2);
        }

        // Rule: the simulation runs in fixed steps of T_UNIT_SEC; what a frame's time leaves over is
        // carried to the next frame.
        [Fact]
        public void TheSimulationRunsFixedStepsAndCarriesTheRest()
        {
            CPhysics physics = Physics();
            CTerrain.Instance().InitCourse(2559901);
            CTerrain.Instance().InitHole(1, 0, 0, 1, 1);
            CBall ball = new GameObject("Ball").AddComponent<CBall>();
            ball.SetSimPosition(new Vector3(0f, 0.05f, 100f));
            // a ball waiting for its replay points is stepped without moving
            ball.SetState(gs.BALLSTATE.BS_WAITBEZIER);
            RoundCollection.SetField(physics, "m_pBall", ball);
            RoundCollection.SetField(physics, "m_fRemainTerm", 0f);
            RoundCollection.SetField(physics, "m_bBallTraceEnd", false);
            RoundCollection.SetField(physics, "m_nBallTraceOffset", 0);
            float unit = gs.CConst.T_UNIT_SEC;

            physics.UpdatePhysics(unit * 2.4f);
            Assert.Equal(2, RoundCollection.GetField<int>(physics, "m_nBallTraceOffset"));
            Assert.Equal(unit * 0.4f, RoundCollection.GetField<float>(physics, "m_fRemainTerm"), 5);

            physics.UpdatePhysics(unit * 0.8f);
            Assert.Equal(3, RoundCollection.GetField<int>(physics, "m_nBallTraceOffset"));
            Assert.Equal(unit * 0.2f, RoundCollection.GetField<float>(physics, "m_fRemainTerm"), 5);

            physics.UpdatePhysics(unit * 0.1f);
            Assert.Equal(3, RoundCollection.GetField<int>(physics, "m_nBallTraceOffset"));
            Assert.Equal(unit * 0.3f, RoundCollection.GetField<float>(physics, "m_fRemainTerm"), 5);

            // a stopped ball ends the trace
            ball.SetState(gs.BALLSTATE.BS_STOP);
            physics.UpdatePhysics(unit * 5f);
            Assert.Equal(3, RoundCollection.GetField<int>(physics, "m_nBallTraceOffset"));
            Assert.True(RoundCollection.GetField<bool>(physics, "m_bBallTraceEnd"));
        }

        // Rule: a replayed shot moves linearly between its timed points and rests on the last one
        // from its time on; the launch velocity has the length of the speed.
        [Fact]
        public void AReplayedShotFollowsItsPointsAndRestsOnTheLast()
        {
            Physics();
            CBall ball = new GameObject("Ball").AddComponent<CBall>();
            int n = gs.CConst.SHOT_BEZIERPOINT_COUNT;
            float[,] pos = new float[n, 3];
            int[] time = new int[n];
            for (int i = 0; i < n; i++)
            {
                pos[i, 2] = i * 10f;
                time[i] = i * 1000;
            }
            ball.SetBezierPoints(pos, time);

            Assert.False(ball.SetBezierPosition(1.25f));
            Assert.Equal(12.5f, ball.m_sPosition.z, 3);
            Assert.False(ball.SetBezierPosition(4f));
            Assert.Equal(40f, ball.m_sPosition.z, 3);
            Assert.True(ball.SetBezierPosition((n - 1) + 5f));
            Assert.Equal((n - 1) * 10f, ball.m_sPosition.z, 3);

            ball.SetSourcePosition(Vector3.zero);
            ball.SetVelocityByDirection(new Vector3(0f, 0f, 100f), 30f, 10f, 55f);
            Assert.Equal(55f, ball.m_sVelocity.magnitude, 3);
            Assert.Equal(55f * Mathf.Sin(30f * Mathf.Deg2Rad), ball.m_sVelocity.y, 3);
        }

        // Rule: the wind is a speed and a unit direction (0 degrees toward +z, 90 toward +x), which
        // the flight multiplies together; a direction carrying the speed would count it twice.
        [Fact]
        public void TheWindKeepsItsSpeedApartFromItsDirection()
        {
            CTerrain terrain = CTerrain.Instance();
            terrain.SetWind(6, 90);
            Assert.Equal(6f, terrain.m_fCurWindSpeed);
            Assert.Equal(1f, terrain.m_sCurWindDirection.magnitude, 4);
            Assert.Equal(1f, terrain.m_sCurWindDirection.x, 4);
            terrain.SetWind(3, 180);
            Assert.Equal(-1f, terrain.m_sCurWindDirection.z, 4);
        }
    }
}
