// Job 31 (real money and VIP): the store price text by currency, the product of a store id from the
// shipped GAMEDATA/InappScript_new, the in-app list order, and
// the VIP discount of goods from the shipped GAMEDATA/MembershipScript (100 less the share paid, in whole percent), the membership a
// period VIP gives and the chance shop's free VIP box once a day.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests.Items
{
    [Collection("Items")]
    public class InAppTests
    {
        [Fact]
        public void PriceTextFollowsTheCurrency()
        {
            InAppManager inApp = Singleton<InAppManager>.Instance;
            Assert.Equal("\uFFE5" + "108", inApp.CodeToCurrency("JPY", 108f));
            Assert.Equal("USD 4.99", inApp.CodeToCurrency("USD", 4.99f));
            Assert.Equal("USD 5", inApp.CodeToCurrency("USD", 5f));
            Assert.Equal("USD", inApp.m_currCurrency);
        }

        [Fact]
        public void StoreProductIdsFindTheirShopId()
        {
            TestData.UseGameData();
            InAppManager inApp = new InAppManager();
            inApp.Parse("GAMEDATA/InappScript_new");
            Assert.Equal(21002, inApp.GetShopIdFromPid("star_pack_550"));
            Assert.Equal(21005, inApp.GetShopIdFromPid("vip_monthly"));
            Assert.Equal(0, inApp.GetShopIdFromPid("no_such_product"));
        }

        [Fact]
        public void InAppListPutsTheMonthlyBundleAndHotFirstThenPrice()
        {
            InAppData month = new InAppData { _nShopId = 4, _fPrice = 9f, _eInappType = global::NetMessage.eINAPP_TYPE.INAPP_MONTHBUY };
            InAppData hot = new InAppData { _nShopId = 3, _fPrice = 5f, _bHot = true };
            InAppData cheap = new InAppData { _nShopId = 2, _fPrice = 1f };
            InAppData cheap2 = new InAppData { _nShopId = 1, _fPrice = 1f };
            List<InAppData> list = new List<InAppData> { cheap, hot, cheap2, month };
            list.Sort(new InAppDataComparer());
            Assert.Equal(new List<int> { 4, 3, 1, 2 }, list.ConvertAll(d => d._nShopId));
        }

        [Fact]
        public void VipDiscountIsTheShareTakenOff()
        {
            TestData.UseGameData();
            Singleton<TimeManager>.Instance.SetStartTime();
            VIPManager vip = Singleton<VIPManager>.Instance;   // the VIP script asks the singleton
            vip.Init();
            GoodsBase goods = new GoodsBase();
            goods.m_nVipPriceID = 1;
            Assert.Equal(0, vip.GetVipSaleRatio(goods));   // not a member

            vip.SetPeriodVIP(5001, Singleton<TimeManager>.Instance.GetCurrentTime().AddDays(1));
            Assert.Equal(10, vip.GetVipSaleRatio(goods));  // group 1 pays 0.9
            goods.m_nVipPriceID = 2;
            Assert.Equal(0, vip.GetVipSaleRatio(goods));   // no discount for the group
            Assert.Equal(0, vip.GetVipSaleRatio(null));
            Assert.Equal(gs.MEMBERSHIPTYPE.REGULAR, vip.GetMyMembershipType(true, true));

            // Job 29's VIP box: free once a day (the member's TimeValue, 24 hours) after its last use.
            ChanceShopDataManager chance = Singleton<ChanceShopDataManager>.Instance;
            DateTime now = Singleton<TimeManager>.Instance.GetCurrentTime();
            chance.m_sLastTimeUseFreeVipBox = DateTime.MinValue;
            Assert.True(chance.IsAbleUseFreeVipBox());
            chance.m_sLastTimeUseFreeVipBox = now.AddHours(-23);
            Assert.False(chance.IsAbleUseFreeVipBox());
            chance.m_sLastTimeUseFreeVipBox = now.AddHours(-25);
            Assert.True(chance.IsAbleUseFreeVipBox());

            vip.SetPeriodVIP(0, DateTime.MinValue);
            Assert.Equal(gs.MEMBERSHIPTYPE.NONE, vip.GetMyMembershipType(true, true));
            Assert.False(chance.IsAbleUseFreeVipBox());   // not a member
            chance.m_sLastTimeUseFreeVipBox = DateTime.MinValue;
        }
    }
}
