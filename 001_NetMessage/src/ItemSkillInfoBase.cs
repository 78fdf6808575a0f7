/*
 * Plain data holders for item skill display. ItemSkillInfoBase carries level, active flag, points
 * and texts, and ItemSkillInfoMaterial carries only type, rank and points. Both constructors turn
 * lowercase strings into enums in the same way.
 */
using NetMessage;

public class ItemSkillInfoBase
{
    public eITEM_TYPE mItemType;
    public eITEM_RANK mItemRank;
    public int mSkillLevel = 0;  // 스킬 Level 0/0
    public bool mActive;
    public int mPoint;
    public string mSkillText;
    public string mSkillText2;
    public string mLockText;

    public ItemSkillInfoBase(string itemType, string rank, int skillLevel, bool active, int skillPoint, string skillText, string skillText2, string lockText)
    {
        // Matching is exact and case-sensitive: only "club" and "bag" are recognised, and anything
        // else, including "Club" or null, becomes ITEM_TYPE_AVATAR.
        if (itemType == "club")
        {
            mItemType = eITEM_TYPE.ITEM_TYPE_CLUB;
        }
        else if (itemType == "bag")
        {
            mItemType = eITEM_TYPE.ITEM_TYPE_GOLFBAG;
        }
        else
        {
            mItemType = eITEM_TYPE.ITEM_TYPE_AVATAR;
        }

        // The rank chain has no else branch, so a name such as "epic" or "Rare" leaves mItemRank
        // at the enum's default value.
        if (rank == "normal")
        {
            mItemRank = eITEM_RANK.NORMAL_RANK;
        }
        else if (rank == "advanced")
        {
            mItemRank = eITEM_RANK.ADVANCED_RANK;
        }
        else if (rank == "rare")
        {
            mItemRank = eITEM_RANK.RARE_RANK;
        }
        else if (rank == "unique")
        {
            mItemRank = eITEM_RANK.UNIQUE_RANK;
        }
        else if (rank == "legend")
        {
            mItemRank = eITEM_RANK.LEGEND_RANK;
        }
        else if (rank == "ultimate")
        {
            mItemRank = eITEM_RANK.ULTIMATE_RANK;
        }

        mSkillLevel = skillLevel;
        mActive = active;
        mPoint = skillPoint;
        mSkillText = skillText;
        mSkillText2 = skillText2;

        mLockText = lockText;
    }
}

/// <summary>
/// Lighter form of ItemSkillInfoBase that keeps only the fields a material item needs.
/// </summary>
public class ItemSkillInfoMaterial
{
    public eITEM_TYPE mItemType;
    public eITEM_RANK mItemRank; 
    public int mPoint;

    /// <summary>
    /// Uses the same string-to-enum rules as the ItemSkillInfoBase constructor, so a change to the
    /// accepted names has to be made in both places.
    /// </summary>
    public ItemSkillInfoMaterial(string itemType, string rank, int skillPoint)
    {
        if (itemType == "club")
        {
            mItemType = eITEM_TYPE.ITEM_TYPE_CLUB;
        }
        else if (itemType == "bag")
        {
            mItemType = eITEM_TYPE.ITEM_TYPE_GOLFBAG;
        }
        else
        {
            mItemType = eITEM_TYPE.ITEM_TYPE_AVATAR;
        }

        if (rank == "normal")
        {
            mItemRank = eITEM_RANK.NORMAL_RANK;
        }
        else if (rank == "advanced")
        {
            mItemRank = eITEM_RANK.ADVANCED_RANK;
        }
        else if (rank == "rare")
        {
            mItemRank = eITEM_RANK.RARE_RANK;
        }
        else if (rank == "unique")
        {
            mItemRank = eITEM_RANK.UNIQUE_RANK;
        }
        else if (rank == "legend")
        {
            mItemRank = eITEM_RANK.LEGEND_RANK;
        }
        else if (rank == "ultimate")
        {
            mItemRank = eITEM_RANK.ULTIMATE_RANK;
        }

        mPoint = skillPoint;
    }
}
