// The swing gauge's rules (job 6): the impact zone a swing lands in and the power curve.
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

namespace Game.Tests.Round
{
    [Collection("Round")]
    public class GaugeRulesTests
    {
        // The current player holds the driver (the first club), so the gauge tops at 1.55 s and
        // the impact mark is at 3.1 s; the zones' half widths are those SetImpactZoneTime makes.
        static CGauge MakeGauge()
        {
            RoundCollection.ShippedData();
            CPlayer player = (CPlayer)RuntimeHelpers.GetUninitializedObject(typeof(CPlayer));
            RoundCollection.SetField(typeof(CPlayerManager), "m_sCurPlayerInstance", player);
            CGauge gauge = new GameObject("Gauge").AddComponent<CGauge>();
            RoundCollection.SetField(gauge, "m_fGaugeZoneHalfTime", new float[] { 0.004f, 0.05f, 0.126f, 0.133f, 0.14f });
            return gauge;
        }

        // Rule: the zone is the first whose half width is above |swing - impact|, early or late
        // alike, and the ratio is the place inside the zone's band; past the good zone nothing is
        // caught and the last zone stays.
        [Fact]
        public void ASwingIsCaughtInTheZoneOfItsDistanceFromTheImpactMark()
        {
            CGauge gauge = MakeGauge();
            Assert.Equal(3.1f, gauge.GetBarGaugeImpactTime(), 4);

            Assert.True(gauge.CatchImpactZone(3.1f));
            Assert.Equal(gs.IMPACTZONE.IZ_PERFECT, gauge.GetImpactZone());
            Assert.Equal(0f, gauge.GetImpactZoneRatio());

            Assert.True(gauge.CatchImpactZone(3.13f));
            Assert.Equal(gs.IMPACTZONE.IZ_NICE, gauge.GetImpactZone());
            Assert.Equal((0.03f - 0.004f) / (0.05f - 0.004f), gauge.GetImpactZoneRatio(), 3);

            // 0.1 s early lands in the good zone, as 0.1 s late would
            Assert.True(gauge.CatchImpactZone(3.0f));
            Assert.Equal(gs.IMPACTZONE.IZ_GOOD, gauge.GetImpactZone());
            Assert.Equal((0.1f - 0.05f) / (0.126f - 0.05f), gauge.GetImpactZoneRatio(), 3);
            Assert.True(gauge.CatchImpactZone(3.2f));
            Assert.Equal(gs.IMPACTZONE.IZ_GOOD, gauge.GetImpactZone());

            Assert.False(gauge.CatchImpactZone(3.4f));
            Assert.Equal(gs.IMPACTZONE.IZ_GOOD, gauge.GetImpactZone());
        }

        // Rule: below 90% of the top time the power grows linearly to 100 (clamped at -100), from
        // 90% on it is full.
        [Fact]
        public void PowerIsLinearBelowNinetyPercentAndFullAbove()
        {
            CGauge gauge = MakeGauge();
            Assert.Equal(0f, gauge.GetPowerPercentFromPowerCurve(0f));
            Assert.Equal(50f, gauge.GetPowerPercentFromPowerCurve(45f), 3);
            Assert.Equal(99.889f, gauge.GetPowerPercentFromPowerCurve(89.9f), 2);
            Assert.Equal(100f, gauge.GetPowerPercentFromPowerCurve(90f));
            Assert.Equal(100f, gauge.GetPowerPercentFromPowerCurve(150f));
            Assert.Equal(-100f, gauge.GetPowerPercentFromPowerCurve(-180f));
        }

        // Rule: the distance of a zone comes from GaugeInfo for the lie; another player's shot gets
        // no club-option penalty.
        [Fact]
        public void TheDistanceOfAZoneComesFromTheLie()
        {
            CGauge gauge = MakeGauge();
            Assert.Equal(100f, gauge.GetDistPercent(gs.IMPACTZONE.IZ_NICE, gs.GAUGEFACTORTYPE.GF_FAIRWAY, true));
            Assert.Equal(97.5f, gauge.GetDistPercent(gs.IMPACTZONE.IZ_NICE, gs.GAUGEFACTORTYPE.GF_FAIRWAY, false));
            Assert.Equal(80f, gauge.GetDistPercent(gs.IMPACTZONE.IZ_NICE, gs.GAUGEFACTORTYPE.GF_BUNKER, true));
            Assert.Equal(66f, gauge.GetDistPercent(gs.IMPACTZONE.IZ_NORMAL, gs.GAUGEFACTORTYPE.GF_BUNKER, false));
        }
    }
}
