/*
 * Fills the current player's long-putting result screen for the current hole: a hole title, the
 * hole's overall time, then three per-round panels. OnEnter runs OnReflesh, which runs SetDatas.
 * SetDatas reads the player's score record from the LongPutting singleton and passes each round's
 * time and remaining range to SetResult. SetResult picks the panel sprite from GetResult's
 * category and hands the panel to SetResultDatas, which computes the same category again to choose
 * which sub-title texts to show and fill.
 */
using UnityEngine;
using NetMessage;
using UnityEngine.UI;

public class LongPuttingResult : UIAutoLinkBase
{
    public Text m_HoleTextTitle;
    public Text m_ResultText;

    public Text m_UserIdText;

    public Image m_MiddleBG1;
    public Image m_MiddleBG2;
    public Image m_MiddleBG3;

    public override void OnEnter()
    {
        base.OnEnter();
        OnReflesh();
    }
    
    public override void OnReflesh()
    {
        base.OnReflesh();

        SetDatas();
    }

    public void SetDatas()
    {
        LongPuttingHallScore aHallResult = Singleton<LongPutting>.Instance.GetHallResult(CPlayerManager.CurPlayerInstance().GetPlayerName());

        m_UserIdText.text = CPlayerManager.CurPlayerInstance().GetPlayerName();

        int curHall = CTerrain.Instance().GetHoleNumber();
        // The title is the hole number followed by the localized hole suffix; for example hole 3
        // gives "3" plus the strkey_H text.
        m_HoleTextTitle.text = curHall + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_H");

        // The hole's overall time comes from the same record as the rounds. ScoreToText formats it
        // before it goes into the localized time template.
        string strTime = Singleton<LongPutting>.Instance.ScoreToText(aHallResult.GetHallResultPuttingTimeRecord(curHall));
        m_ResultText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info3"), strTime);

        // Rounds 0 to 2 map in order onto the three middle panels in SetResult.
        for (int i = 0; i < 3; ++i)
        {
            int nTimeCountRecord = aHallResult.GetPuttingTimeCountRecord(curHall, i);
            float fRangeRemainRecord = aHallResult.GetPuttingRangeRemainRecord(curHall, i);

            SetResult(i, fRangeRemainRecord, nTimeCountRecord);
        }
    }

    /// <summary>
    /// Classifies a round by its time alone, against that round's limit multiplied by 1000. With a
    /// limit of 30, a time of 29999 is SUCCESS, 30000 to 31999 is FAILED, and 32000 or more is
    /// NONE. A time up to 2000 past the scaled limit still counts as a failed attempt rather than
    /// no result.
    /// </summary>
    public eLONG_PUTTING_RESULT GetResult(float aRangeRemainRecord, int aTimeRecord, int aRound)
    {
        if (aTimeRecord < Singleton<LongPutting>.Instance.m_nArrayPuttingLimitTimes[aRound] * 1000)
        {
            return eLONG_PUTTING_RESULT.SUCCESS;
        }
        else if (aTimeRecord >= (Singleton<LongPutting>.Instance.m_nArrayPuttingLimitTimes[aRound] + 2) * 1000)
        {
            return eLONG_PUTTING_RESULT.NONE;
        }
        else if (aTimeRecord >= Singleton<LongPutting>.Instance.m_nArrayPuttingLimitTimes[aRound] * 1000)
        {
            return eLONG_PUTTING_RESULT.FAILED;
        }
        return eLONG_PUTTING_RESULT.NONE;
    }

    public void SetResult(int aRound, float aRangeRemainRecord, int aTimeRecord)
    {
        Singleton<LogManager>.Instance.Log("### CTerrain.Instance().GetHoleNumber() : " + CTerrain.Instance().GetHoleNumber());  
        Singleton<LogManager>.Instance.Log("### Round (" + aRound + ") : RangeRemainRecord : " + aRangeRemainRecord);
        Singleton<LogManager>.Instance.Log("### Round (" + aRound + ") : TimeRecord : " + aTimeRecord);

        // The sprite name ends in the result enum's integer value, appended after "_0", so each
        // result category has its own panel image.
        string strPath = string.Format("Custom_Match/Custom_longputting/ios_custom_long_small_result_0" + ((int)GetResult(aRangeRemainRecord, aTimeRecord, aRound)));

        Sprite sprite = UIManager.GetSprite(strPath);

        GameObject aDataObject = null;
        // Only rounds 0, 1 and 2 select a panel. The chosen panel's GameObject is what
        // SetResultDatas searches for its sub-title children.
        if (aRound == 0)
        {
            m_MiddleBG1.sprite = sprite;
            aDataObject        = m_MiddleBG1.gameObject;
        }
        else if (aRound == 1)
        {
            m_MiddleBG2.sprite = sprite;
            aDataObject        = m_MiddleBG2.gameObject;
        }
        else if (aRound == 2)
        {
            m_MiddleBG3.sprite = sprite;
            aDataObject        = m_MiddleBG3.gameObject;
        }
        SetResultDatas(aDataObject, aRangeRemainRecord, aTimeRecord, aRound);
    }

    /// <summary>
    /// Finds the children TextSubTitle_00 to _02 under the round's panel by name. The same panels
    /// are refilled on every refresh, so each branch sets the active state of all three children;
    /// this keeps a previous result's layout from carrying over.
    /// </summary>
    public void SetResultDatas(GameObject aDataObjectParents, float aRangeRemainRecord, int aTimeRecord, int aRound)
    {
        eLONG_PUTTING_RESULT eResult = GetResult(aRangeRemainRecord, aTimeRecord, aRound);

        // The remaining range is shown with one decimal place, so 12.46 becomes "12.5". It appears
        // only in the FAILED layout.
        string strRangeRecord = string.Format("{0:F1}", aRangeRemainRecord);
        string strTimeRecord  = Singleton<LongPutting>.Instance.ScoreToText(aTimeRecord);
        
        // A successful round shows only the first line, holding the round time in the localized
        // time template.
        if (eResult == eLONG_PUTTING_RESULT.SUCCESS)
        {
            aDataObjectParents.transform.Find("TextSubTitle_00").gameObject.SetActive(true);

            aDataObjectParents.transform.Find("TextSubTitle_01").gameObject.SetActive(false);
            aDataObjectParents.transform.Find("TextSubTitle_02").gameObject.SetActive(false);

            aDataObjectParents.transform.Find("TextSubTitle_00").gameObject.GetComponent<UIText>().text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info3"), strTimeRecord);
        }
        else if (eResult == eLONG_PUTTING_RESULT.FAILED)
        {
            // A failed round shows three lines: the failure label, the time in parentheses, and
            // the remaining range with the strkey_BigM text appended.
            aDataObjectParents.transform.Find("TextSubTitle_00").gameObject.SetActive(true);
            aDataObjectParents.transform.Find("TextSubTitle_01").gameObject.SetActive(true);
            aDataObjectParents.transform.Find("TextSubTitle_02").gameObject.SetActive(true);

            aDataObjectParents.transform.Find("TextSubTitle_00").gameObject.GetComponent<UIText>().text = Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info4");

            // The parentheses wrap the localized template itself, so its placeholder still
            // receives the time.
            aDataObjectParents.transform.Find("TextSubTitle_01").gameObject.GetComponent<UIText>().text = string.Format("(" + Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info3") + ")", strTimeRecord);

            aDataObjectParents.transform.Find("TextSubTitle_02").gameObject.GetComponent<UIText>().text = string.Format("{0}{1}", strRangeRecord, Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_BigM"));
        }
        else if (eResult == eLONG_PUTTING_RESULT.NONE)
        {
            // No result shows the label and the bracketed time but hides the range line.
            aDataObjectParents.transform.Find("TextSubTitle_00").gameObject.SetActive(true);
            aDataObjectParents.transform.Find("TextSubTitle_01").gameObject.SetActive(true);
            aDataObjectParents.transform.Find("TextSubTitle_02").gameObject.SetActive(false);

            aDataObjectParents.transform.Find("TextSubTitle_00").gameObject.GetComponent<UIText>().text = Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info5");

            aDataObjectParents.transform.Find("TextSubTitle_01").gameObject.GetComponent<UIText>().text = string.Format("(" + Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info3") + ")", strTimeRecord);
        }
        
    }

    public override void OnExit()
    {
        base.OnExit();
    }

    /// <summary>
    /// Closes this screen by popping the top UI entry.
    /// </summary>
    public void DoColose()
    {
        UIManager.Instance.Pop(false);
    }
}
