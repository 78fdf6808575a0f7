using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using gs;
using NetMessage;

/// <summary>
/// The tournament data DivisionManager keeps beside its divisions: prizes by key, the order the
/// tournaments of each division are shown in, the completion reward of each career grade and the
/// waiting rooms of the convention list.
/// </summary>
public class TournamentManager
{
    private Dictionary<string, TournamentPrize> m_dicTournamentPrize = new Dictionary<string, TournamentPrize>();
    private Dictionary<string, RoundPrize> m_dicRoundPrize = new Dictionary<string, RoundPrize>();
    private Dictionary<int, List<int>> m_dicTournamentOrder = new Dictionary<int, List<int>>();
    private List<QuestCompleteData> m_lstQuestComplete = new List<QuestCompleteData>();
    public List<sRoomList> ListWaitRoomList = new List<sRoomList>();

    /// <summary>
    /// Prizes first, since each tournament looks its prizes up while it is parsed; the divisions
    /// must already be parsed, since each tournament adds itself to its divisions.
    /// </summary>
    public bool Parse(string strFile)
    {
        XMLDoc xmlDoc = new XMLDoc(strFile);

        foreach (XmlNode kNode in xmlDoc.SelectNodes("/db/TournamentPrize_Set/TournamentPrize_Info"))
        {
            TournamentPrize kPrize = new TournamentPrize();
            if (kPrize.Parse(kNode as XmlElement) && !m_dicTournamentPrize.ContainsKey(kPrize.ID))
                m_dicTournamentPrize.Add(kPrize.ID, kPrize);
        }

        foreach (XmlNode kNode in xmlDoc.SelectNodes("/db/RoundPrize_Set/RoundPrize_Info"))
        {
            RoundPrize kPrize = new RoundPrize();
            if (kPrize.Parse(kNode as XmlElement) && !m_dicRoundPrize.ContainsKey(kPrize.ID))
                m_dicRoundPrize.Add(kPrize.ID, kPrize);
        }

        foreach (XmlNode kNode in xmlDoc.SelectNodes("/db/Tournament_Set/Tournament_Info"))
        {
            Tournament kTournament = new Tournament();
            if (!kTournament.Parse(kNode as XmlElement))
                Debug.LogError("Invalid Tournament");
        }

        foreach (XmlNode kNode in xmlDoc.SelectNodes("/db/TournamentOrder_Set/TournamentOrder_Info"))
        {
            XmlElement kElement = kNode as XmlElement;
            int iDivision = Convert.ToInt32(kElement.GetAttribute("Division_Index"));
            List<int> lstOrder = new List<int>();
            foreach (string strID in kElement.GetAttribute("Tournament_Order").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                lstOrder.Add(Convert.ToInt32(strID));
            m_dicTournamentOrder[iDivision] = lstOrder;
        }

        foreach (XmlNode kNode in xmlDoc.SelectNodes("/db/QuestComplete_Set/QuestComplete_Info"))
        {
            QuestCompleteData kData = new QuestCompleteData();
            if (kData.Parse(kNode as XmlElement))
                m_lstQuestComplete.Add(kData);
        }

        return true;
    }

    /// <summary>
    /// The quest sheet: a header of "#"-marked column names, then one quest a line, ";" between
    /// the columns.
    /// </summary>
    public bool ParseQuestCsv(string strFile)
    {
        string[] lines = XMLDoc.GetStr(strFile).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        if (lines.Length == 0)
            return false;

        QuestData.MakeKeyList(lines[0]);
        for (int i = 1; i < lines.Length; ++i)
        {
            QuestData kQuest = new QuestData();
            try
            {
                kQuest.ParseCsv2(lines[i].Split(';'));
            }
            catch (Exception e)
            {
                LogManager.Instance.LogUnityError("Quest Exception : " + e);
                continue;
            }
            Singleton<QuestManager>.Instance.AddQuestData(kQuest, kQuest._wcStage > 0);
        }
        return true;
    }

    public TournamentPrize GetTournamentPrize(string strID)
    {
        TournamentPrize kPrize = null;
        m_dicTournamentPrize.TryGetValue(strID.ToUpper(), out kPrize);
        return kPrize;
    }

    public RoundPrize GetRoundPrize(string strID)
    {
        RoundPrize kPrize = null;
        m_dicRoundPrize.TryGetValue(strID.ToUpper(), out kPrize);
        return kPrize;
    }

    /// <summary>
    /// The ids of the division's tournaments in display order; null when the data gives none.
    /// </summary>
    public List<int> GetTournamentOrder(int iDivision)
    {
        List<int> lstOrder = null;
        m_dicTournamentOrder.TryGetValue(iDivision, out lstOrder);
        return lstOrder;
    }

    /// <summary>
    /// The division's tournaments in display order; without an order they come as the division
    /// holds them.
    /// </summary>
    public List<Tournament> GetTournamentList(int iDivision)
    {
        List<Tournament> lstTournament = new List<Tournament>();
        Division kDivision = DivisionManager.Instance.GetDivision(iDivision);
        if (kDivision == null)
            return lstTournament;

        List<int> lstOrder = GetTournamentOrder(iDivision);
        if (lstOrder != null)
        {
            for (int i = 0; i < lstOrder.Count; ++i)
            {
                Tournament kTournament = kDivision.GetTournament(lstOrder[i]);
                if (kTournament != null)
                    lstTournament.Add(kTournament);
            }
        }
        else
        {
            for (Tournament kTournament = kDivision.GetFirstTournament(); kTournament != null; kTournament = kDivision.GetNextTournament())
                lstTournament.Add(kTournament);
        }
        return lstTournament;
    }

    /// <summary>
    /// The completion reward of the career grade the division is open to.
    /// </summary>
    public QuestCompleteData GetQuestComplteData(Division kDivision)
    {
        if (kDivision == null)
            return null;

        return m_lstQuestComplete.Find(rx => kDivision.m_JoinCondition.IsIncludeGrade(rx.grade));
    }
}
