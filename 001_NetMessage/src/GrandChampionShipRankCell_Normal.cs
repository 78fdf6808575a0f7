/*
 * Fills one row of the regular championship ranking from a GRANDCHAMPION_RESERVE_RANK record.
 * SetData stores the record and shows the rank through SetRank. It passes name, level, country,
 * grade and icon to the base cell, then writes each round score and the total. Last, ChangeBG
 * gives this row's bar sprites one variant when the row is the local player's and another for
 * every other row, asking GetSpriteType which applies.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrandChampionShipRankCell_Normal : RankCellBase
{
    public enum eSpriteType
    {
        Other,
        MyInfo,
        MAX
    };

    public Image m_RankBG;
    public UIText m_RankText;
    public UIText[] m_MatchScore;
    public UIText m_MatchSumScore;

    NetMessage.GRANDCHAMPION_RESERVE_RANK m_ReserveRank;

    /// <summary>
    /// ChangeBG re-skins only child images whose sprite name contains this text.
    /// </summary>
    public string CheckBGFile = "ios_grand_ranking_bar";

    public override void SetData(params object[] data)
    {
        // data[0] must be the rank record, since every later step reads m_ReserveRank; roundScore
        // needs at least as many entries as m_MatchScore has labels.
        m_ReserveRank = data[0] as NetMessage.GRANDCHAMPION_RESERVE_RANK;

        SetRank(m_ReserveRank.rank);
        string myName = CUtilPlugin.Instance.MakeString(m_ReserveRank.loginId);
        string country = Singleton<HubProfileTexMgr>.Instance.GetCountry(m_ReserveRank.hubUniqueId);
        base.SetData(m_ReserveRank.hubUniqueId, (int)m_ReserveRank.level, country, (NetMessage.eCHAR_GRADE)m_ReserveRank.grade, m_ReserveRank.iconId, myName);

        for (int i = 0; i < m_MatchScore.Length; ++i)
        {
            // A score of exactly 36 is shown as a dash instead of being formatted; the total below
            // follows the same rule.
            if (m_ReserveRank.roundScore[i] == 36)
            {
                m_MatchScore[i].text = "-";
            }
            else
            {
                string score = CUtil.Instance.GetScoreToString(m_ReserveRank.roundScore[i]);
                m_MatchScore[i].text = score;
            }
        }

        if (m_ReserveRank.totalScore == 36)
        {
            m_MatchSumScore.text = "-";
        }
        else
        {
            string score = CUtil.Instance.GetScoreToString(m_ReserveRank.totalScore);
            m_MatchSumScore.text = score;
        }

        ChangeBG();
    }
    void ChangeBG()
    {
        // Inactive children are included, so bars hidden at the moment are re-skinned too.
        Image[] images = this.gameObject.GetComponentsInChildren<Image>(true);
        for (int i = 0; i < images.Length; ++i)
        {
            if (images[i].sprite == null)
                continue;
            if (!images[i].sprite.name.Contains(CheckBGFile))
                continue;
            string name = images[i].sprite.name;
            // The letter just before the last underscore is the variant. For
            // ios_grand_ranking_bara_01, index is 22, so the a at 21 is removed and b (own row) or
            // a is put back at 21, giving ios_grand_ranking_barb_01 for the own row.
            int index = name.LastIndexOf('_');
            if (index != -1)
            {
                name = name.Remove(index - 1, 1);
                switch(GetSpriteType())
                {
                    case eSpriteType.MyInfo:
                        {
                            name = name.Insert(index - 1, "b");
                        }
                        break;
                    case eSpriteType.Other:
                    default:
                        {
                            name = name.Insert(index - 1, "a");
                        }
                        break;
                }

            }

            Sprite sprite = UIManager.GetSprite(name);
            // If no sprite has the built name, the image keeps its current one.
            if (sprite != null)
                images[i].sprite = sprite;
        }
    }

   eSpriteType GetSpriteType()
   {
       eSpriteType type = eSpriteType.MAX;
       // The row counts as the local player's when its hub id equals the one in the player's join
       // info.
       if (m_ReserveRank.hubUniqueId == Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo().hubUniqueId)
           type = eSpriteType.MyInfo;
       else
           type = eSpriteType.Other;

       return type;
   }

    /// <summary>
    /// Rank 0 shows a dash and ranks above 3 show the number as text. Ranks 1 to 3 show a medal
    /// sprite, and the visibility only switches if that sprite exists. A negative rank matches no
    /// branch and changes nothing.
    /// </summary>
    void SetRank(int Rank)
    {
        if (Rank == 0)
        {
            m_RankBG.gameObject.SetActive(false);
            m_RankText.gameObject.SetActive(true);
            m_RankText.text = "-";
        }
        else if (Rank > 3)
        {
            m_RankBG.gameObject.SetActive(false);
            m_RankText.gameObject.SetActive(true);
            m_RankText.text = Rank.ToString();
        }
        else if (Rank > 0)
        {
            Sprite sprite = UIManager.GetSprite(string.Format("Rank/ios_img_main_ranking_rank{0}",Rank));
            if(sprite != null)
            {
                m_RankBG.sprite = sprite;
                m_RankBG.gameObject.SetActive(true);
                m_RankText.gameObject.SetActive(false);

            }
        }


    }
}
