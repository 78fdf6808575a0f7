/*
 * Holds one experience row read from XML. The row has its own index, a tournament index, and tee
 * pin and ball item IDs. For club and bag it also has an item ID, enchant level, shop ID and four
 * short stats. The constructor allocates the four-slot stat arrays that Parse writes into. Parse
 * reports success as a bool and logs instead of throwing.
 */
using System;
using System.Xml;

public class ItemExperience
{
    public int mExperienceIndex;
    public int mTournamentIndex;

    #region 클럽 장비/강화/스킬 정보
    public int mClubItemId;
    public int mClubEnchant;
    public short[] mClubAbt;
    public int mClubShopId;
    #endregion

    #region 캐디백 장비/강화/스킬 정보
    public int mBagItemId;
    public int mBagEnchant;
    public short[] mBagAbt;
    public int mBagShopId;
    #endregion

    #region 보호대 장비 정보
    public int mCoverItemId;
    public int mCoverEnchant;
    public short[] mCoverAbt;
    public int mCoverShopId;
    #endregion 

    public int mTeePinItemId;
    public int mBallItemId;

    public ItemExperience()
    {
        this.mClubAbt = new short[4];
        this.mBagAbt = new short[4];
        this.mCoverAbt = new short[4];
    }

    /// <summary>
    /// Every attribute is required. GetAttribute gives an empty string for a missing attribute, and
    /// Convert.ToInt32 or ToInt16 throws on empty, non-numeric or out-of-range text, which goes to
    /// the catch and returns false. Fields set before the failing attribute keep their new values.
    /// </summary>
    public bool Parse(XmlElement kElement)
    {
        try
        {
            this.mExperienceIndex = Convert.ToInt32(kElement.GetAttribute("Experience_Index"));
            this.mTournamentIndex = Convert.ToInt32(kElement.GetAttribute("Tournament_Index"));
            this.mTeePinItemId = Convert.ToInt32(kElement.GetAttribute("Pin_Item_ID"));
            this.mBallItemId = Convert.ToInt32(kElement.GetAttribute("Ball_Item_ID"));

            #region 클럽 장비 강화 정보
            this.mClubItemId = Convert.ToInt32(kElement.GetAttribute("Club_Item_ID"));
            this.mClubEnchant = Convert.ToInt32(kElement.GetAttribute("Club_Enchant"));
            this.mClubShopId = Convert.ToInt32(kElement.GetAttribute("Club_ShopID"));
            this.mClubAbt[0] = Convert.ToInt16(kElement.GetAttribute("Club_P"));   // 파워
            this.mClubAbt[2] = Convert.ToInt16(kElement.GetAttribute("Club_I"));   // 지능
            this.mClubAbt[1] = Convert.ToInt16(kElement.GetAttribute("Club_C"));   // 컨트롤
            this.mClubAbt[3] = Convert.ToInt16(kElement.GetAttribute("Club_S"));   // 스핀
            #endregion

            #region 가방 장비 강화 정보
            this.mBagItemId = Convert.ToInt32(kElement.GetAttribute("Bag_Item_ID"));
            this.mBagEnchant = Convert.ToInt32(kElement.GetAttribute("Bag_Enchant"));
            this.mBagShopId = Convert.ToInt32(kElement.GetAttribute("Bag_ShopID"));
            this.mBagAbt[0] = Convert.ToInt16(kElement.GetAttribute("Bag_P"));
            this.mBagAbt[2] = Convert.ToInt16(kElement.GetAttribute("Bag_I"));
            this.mBagAbt[1] = Convert.ToInt16(kElement.GetAttribute("Bag_C"));
            this.mBagAbt[3] = Convert.ToInt16(kElement.GetAttribute("Bag_S"));
            #endregion
        }
        catch (Exception)
        {
            Singleton<LogManager>.Instance.LogError("Failed Parse ItemExperience");
            return false;
        }


        return true;
    }
}
