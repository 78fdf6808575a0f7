/*
 * Turns one tutorial-step XML element into screen-ready data and decides whether that step may
 * run. TutorialDataInfo.Parse reads the element's attributes and keeps unscaled "script" copies of
 * several positions. It multiplies the working copies by the texture manager's UI scale, then
 * anchors them inside the safe-area rect through ResetPositionMainUI or ResetPositionInGame, both
 * built on GetAlignRect. Parse also fills a TutorialJoinCondition, giving it a TutorialCondition
 * subclass chosen by FactoryCondition from the tutorial type, then Value_0 as that subclass's
 * threshold. At run time TutorialJoinCondition.IsEnable combines level, tournament, quest, hole,
 * per-type and grade rules, and the subclasses read live inventory, player, room or engine state.
 */
using gs;
using System.Collections.Generic;
using System.Xml;
using System;
using UnityEngine;
using NetMessage;
using System.Globalization;

/// <summary>
/// One tutorial step. Fields with Script in their name keep the authored XML values before scaling
/// and anchoring, while their counterparts hold final screen coordinates. All of them are filled by
/// Parse, which must run before the step is used.
/// </summary>
public class TutorialDataInfo
{
    public TutorialStruct.TUTORIAL_START_TYPE m_TutorialStartPos;
    public TutorialStruct.TUTORIAL_TYPE       m_TutorialType;
    public int                                m_nTutorialIndex;
                        
    /// <summary>
    /// Click area in screen pixels after UI scaling and anchoring; the authored rect stays in
    /// m_ScriptClickRect.
    /// </summary>
    public Rect                               m_ClickRect;
                        
    /// <summary>
    /// Hand-pointer point after scaling, anchoring and a half-sprite offset; the authored value
    /// stays in m_EventScriptPos.
    /// </summary>
    public Vector2                            m_EventPos;
    public TutorialStruct.TUTORIAL_EVENT_TYPE m_EventType;
                        
    public string                             m_sText;
    public Vector2                            m_TextBoxPos;
                        
    public string                             m_sCymphasisImage;
                        
    /// <summary>
    /// Set by Parse, true only when the event type is CLICK_TEXTBOX.
    /// </summary>
    public bool                               m_bBlind;
    public bool                               m_bComplete;
    public string                             m_strTutorial_NPC_NAME;
                        
    private const int                         MAX_VALUE = 3;
    /// <summary>
    /// Holds Value_0 to Value_2, with missing ones as 0; Value_0 also becomes the join condition's
    /// threshold.
    /// </summary>
    public float[]                            m_fValue = new float[MAX_VALUE];
    public string                             m_sFaceTex;
    public string                             m_sSkipBtnRange;

    //UI Setting
    public string                             m_sTextImgName;
    /// <summary>
    /// Scaled and anchored image position; left at its default when Img_pos is NONE, but still
    /// passed through anchoring.
    /// </summary>
    public Vector2                            m_TextImgPos;
    /// <summary>
    /// Already multiplied by the UI scale and never re-anchored.
    /// </summary>
    public float                              m_fTextPosY;
    public string                             m_sImgText;
    public int                                m_nCymphasisType;
    public int                                m_nPriority;
    public bool                               m_bSkipBtn;
    public bool                               m_bSettingBtn;
    public bool                               m_bLeadJoinHub;
    //TournamentResult
    public float                              m_fPower;
    /// <summary>
    /// Parsed from Shot_Target as authored, with no UI scaling.
    /// </summary>
    public Vector2                            m_TargetPos;
    /// <summary>
    /// Stays CT_1W when Shot_Club is empty.
    /// </summary>
    public CLUBTYPE                           m_eClubtype;
    public int                                m_Difficult;

    /// <summary>
    /// All four anchors are set to CENTER_TOP by ResetPositionMainUI, or read from the *_Range
    /// attributes by ResetPositionInGame.
    /// </summary>
    public TextureMgr.AlignOPT                clickAlign;
    public TextureMgr.AlignOPT                eventAlign;
    public TextureMgr.AlignOPT                cymphasisAlign;
    public TextureMgr.AlignOPT                imgAlign;
    
    
    /// <summary>
    /// Scaled and anchored emphasis rects, index-aligned with the authored rects in
    /// m_ScriptCymphasisRect.
    /// </summary>
    public List<Rect>                         m_listCymphasisRect = new List<Rect>();
    /// <summary>
    /// Emphasis scales stored without UI scaling; their count is not tied to the rect count.
    /// </summary>
    public List<Vector2>                      m_listCymphasisScale = new List<Vector2>();

    /// <summary>
    /// Tournament IDs from CheckTournament; entries that do not parse as int are dropped.
    /// </summary>
    public List<int>                          m_lstCheckLastTournament = new List<int>();
    public TutorialJoinCondition              m_JoinCondition = new TutorialJoinCondition();

    /// <summary>
    /// Stays -1 unless a ViewCount attribute is present.
    /// </summary>
    public int                                m_ViewCount = -1;
    /// <summary>
    /// Upper-cased names taken from the comma-separated Complete attribute.
    /// </summary>
    public List<string>                       m_listAssociatedTutorial = new List<string>();

    public Vector2                            m_EventScriptPos;
    /// <summary>
    /// Text box Y before UI scaling.
    /// </summary>
    public float                              m_ScriptTextBoxPos;

    public List<Rect>                         m_ScriptCymphasisRect = new List<Rect>();
    public Rect                               m_ScriptClickRect;

    //Player Stat
    public Int16                              Stat_P;
    public Int16                              Stat_I;
    public Int16                              Stat_C;
    public Int16                              Stat_S;

    /// <summary>
    /// Fills this step from one XML element and returns true. It returns false at once when Active
    /// is false, leaving every field at its default. Tutorial_Index, Cymphasis_Type, TextBox_Rect,
    /// Skip_Button, Priority and User_Level must be present and well formed, because the Convert
    /// calls throw on the empty string GetAttribute gives for a missing attribute.
    /// </summary>
    public bool Parse(XmlElement kElement)
    {
        bool active = XMLUtil.ParseBool(kElement.GetAttribute("Active"));
        if (!active)
        {
            return false;
        }

        // Fixed to true, so every scaling branch below runs and ResetPositionInGame receives true.
        bool isUIScale = true;
        float fUISize = TextureMgr.Instance.SCALE;

        // Attribute values are prefixed so they match enum member names before lookup.
        XMLUtil.StringToEnum("eTUTORIAL_START_TYPE_" + kElement.GetAttribute("Start"), ref m_TutorialStartPos);
        bool success = XMLUtil.StringToEnum("eTUTORIAL_TYPE_" + kElement.GetAttribute("Tutorial_Type").ToUpper(), ref m_TutorialType);
        if (success == false)
            Singleton<LogManager>.Instance.LogError("fff");

        m_eClubtype = CLUBTYPE.CT_1W;
        string clubtype = kElement.GetAttribute("Shot_Club");   //None CT_00
        if(clubtype.Length > 0)
             XMLUtil.StringToEnum("CT_" + clubtype, ref m_eClubtype);

        // Uses the invariant culture, so "1,000.5" parses the same on any device locale; when
        // parsing fails, TryParse leaves m_fPower at 0.
        float.TryParse(kElement.GetAttribute("Shot_Power"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fPower);
        XMLUtil.ParseVector2(kElement.GetAttribute("Shot_Target"), out m_TargetPos);
        // A missing or non-numeric Difficult gives 0.
        int.TryParse(kElement.GetAttribute("Difficult"), out m_Difficult);

        // A missing or unparseable Complete leaves the flag false.
        if (kElement.HasAttribute("Complete") == false || !bool.TryParse(kElement.GetAttribute("Complete"), out m_bComplete))
            m_bComplete = false;

        m_nTutorialIndex = Convert.ToInt32(kElement.GetAttribute("Tutorial_Index"));
        XMLUtil.ParseRect(kElement.GetAttribute("ClickRect"), ref m_ClickRect);
        // The authored rect is copied before scaling so other code can still use authored
        // coordinates. Example: with SCALE 2, an authored rect (10, 20, 100, 50) stays so in
        // m_ScriptClickRect and becomes (20, 40, 200, 100) here, before anchoring moves it.
        if (isUIScale)
        {
            m_ScriptClickRect.x = m_ClickRect.x;
            m_ScriptClickRect.y = m_ClickRect.y;
            m_ScriptClickRect.width = m_ClickRect.width;
            m_ScriptClickRect.height = m_ClickRect.height;

            m_ClickRect.x *= fUISize;
            m_ClickRect.y *= fUISize;
            m_ClickRect.width *= fUISize;
            m_ClickRect.height *= fUISize;
        }

        // Same pattern as the click rect: the authored point is saved, then the working point is
        // scaled.
        XMLUtil.ParseVector2(kElement.GetAttribute("EventPos"), out m_EventPos);
        m_EventScriptPos.x = m_EventPos.x;
        m_EventScriptPos.y = m_EventPos.y;
        m_EventPos.x *= fUISize;
        m_EventPos.y *= fUISize;

        string[] strCymphasisRectArry;
        string strCymphasisRect = kElement.GetAttribute("Cymphasis_Rect");
        Rect tempRect = default(Rect);
        // NONE means no emphasis rects; otherwise entries are separated by '|', and an empty
        // attribute splits into one empty entry.
        if (strCymphasisRect != "NONE")
        {
            strCymphasisRectArry = strCymphasisRect.Split('|');
            for (int i = 0; i < strCymphasisRectArry.GetLength(0); ++i)
            {
                // tempRect is reused, but Rect is a struct, so each Add stores the current values;
                // the authored copy is added before scaling.
                XMLUtil.ParseRect(strCymphasisRectArry[i], ref tempRect);
                m_ScriptCymphasisRect.Add(tempRect);

                if (isUIScale)
                {
                    tempRect.x *= fUISize;
                    tempRect.y *= fUISize;
                    tempRect.width *= fUISize;
                    tempRect.height *= fUISize;
                }
                m_listCymphasisRect.Add(tempRect);
            }
        }

        m_nCymphasisType = Convert.ToInt32(kElement.GetAttribute("Cymphasis_Type"));

        string[] strCymphasisScaleArry;
        string strCymphasisScale = kElement.GetAttribute("Cymphasis_Scale");
        Vector2 tempScale = default(Vector2);
        // Emphasis scales are split the same way but are not multiplied by the UI scale.
        if (strCymphasisScale != "NONE")
        {
            strCymphasisScaleArry = strCymphasisScale.Split('|');
            for (int i = 0; i < strCymphasisScaleArry.GetLength(0); ++i)
            {
                XMLUtil.ParseVector2(strCymphasisScaleArry[i], out tempScale);
                
                m_listCymphasisScale.Add(tempScale);
            }
        }

        XMLUtil.StringToEnum("eTUTORIAL_EVENT_TYPE_" + kElement.GetAttribute("Event_Type"), ref m_EventType);
        if (m_EventType == TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CLICK_TEXTBOX)
            m_bBlind = true;
        else
            m_bBlind = false;

        string buffer = kElement.GetAttribute("Text");
        m_sText = Singleton<LocalizedMgr>.Instance.GetLocalText(buffer, false);
        if (m_sText == "NONE")
            m_sText = string.Empty;
        else
            m_sText = buffer;

        buffer = kElement.GetAttribute("Tutorial_NPC_NAME");
        m_strTutorial_NPC_NAME = Singleton<LocalizedMgr>.Instance.GetLocalText(buffer, false);
        if (m_strTutorial_NPC_NAME == "NONE")
            m_strTutorial_NPC_NAME = string.Empty;
        else
            m_strTutorial_NPC_NAME = buffer;


        // X is the screen's horizontal centre in raw pixels, not scaled. Only Y comes from the XML
        // and is scaled; for example, on a 1334-wide screen X is 667.
        m_TextBoxPos.x = Screen.width / 2f;
        m_TextBoxPos.y = Convert.ToSingle(kElement.GetAttribute("TextBox_Rect"), CultureInfo.InvariantCulture);
        m_ScriptTextBoxPos = m_TextBoxPos.y;
        m_TextBoxPos.y *= fUISize;

        string strCymphasisImage = kElement.GetAttribute("Cymphasis_Image");
        if (strCymphasisImage == "NONE")
            strCymphasisImage = string.Empty;

        m_sCymphasisImage = strCymphasisImage;

        // Reads Value_0, Value_1 and Value_2; an empty attribute gives 0, and any other value must
        // be a number in invariant format.
        for (int i = 0; i < m_fValue.Length; i++)
        {
            string strTempValue = kElement.GetAttribute(string.Format("Value_{0}", i));
            if (string.IsNullOrEmpty(strTempValue))
                m_fValue[i] = 0f;
            else
                m_fValue[i] = Convert.ToSingle(strTempValue, CultureInfo.InvariantCulture);
        }

        // Must come after the Tutorial_Type parse and the Value loop. The factory picks the
        // condition from m_TutorialType, then SetConditionValue copies Value_0 into it, which does
        // nothing when the factory returned null.
        m_JoinCondition.Parse(kElement, FactoryCondition(m_TutorialType));
        m_JoinCondition.SetConditionValue(m_fValue[0]);

        m_sTextImgName = kElement.GetAttribute("Img_Name");

        string buffer_pos = kElement.GetAttribute("Img_pos");
        // NONE is matched case-insensitively; in that case m_TextImgPos keeps its default.
        if (buffer_pos.ToUpper() != "NONE")
        {      
            XMLUtil.ParseVector2(buffer_pos, out m_TextImgPos);
            m_TextImgPos.x *= fUISize;
            m_TextImgPos.y *= fUISize;
        }
        
        buffer_pos = kElement.GetAttribute("Imgtext_Pos");
        if (buffer_pos.ToUpper() != "NONE")
        {
            m_fTextPosY = Convert.ToSingle(buffer_pos, CultureInfo.InvariantCulture) * fUISize;
        }
        m_sImgText = kElement.GetAttribute("Img_Text");

        string strClickAlign = kElement.GetAttribute("ClickRect_Range");
        string strEventAlign = kElement.GetAttribute("EventPos_Range");
        string strCymphasisAlign = kElement.GetAttribute("Cymphasis_Range");
        string strImgAlign = kElement.GetAttribute("Img_Range");
        // NONE in ClickRect_Range selects the lobby layout anchored at CENTER_TOP; any other text
        // is read as four anchor names. Anchoring runs after all scaling, so margins are in scaled
        // pixels.
        if (strClickAlign == "NONE")
        {
            ResetPositionMainUI();
        }
        else
        {
            ResetPositionInGame(strClickAlign, strEventAlign, strCymphasisAlign, strImgAlign, isUIScale);
        }

        // The hand offset is added after anchoring and skipped when either coordinate is 0.
        // Example: a 64x64 hand sprite at SCALE 1.5 shifts the point by 48 on each axis.
        if (m_EventPos.x != 0 && m_EventPos.y != 0)
        {
            TexInfo tempinfo = TaiManager.Instance.GetInfo("ios_img_tutorial_hand_01");
            m_EventPos.x += tempinfo.Width / 2f * fUISize;
            m_EventPos.y += tempinfo.Height / 2f * fUISize;
        }

        string strFane = kElement.GetAttribute("Face"); // 기본값으로 각각의 NPC를 위한 얼굴 이미지 가져옴.
        // The Face attribute is appended to a fixed prefix to form the default texture name.
        m_sFaceTex = "ios_img_tutorial_althea_" + strFane;

        string strFaneImage = kElement.GetAttribute("Face_Image");  // 기본값을 덮어 씌워줌. 이러면 어떤 NPC던 사용할 수 있는 얼굴 이미지 가능
        // Face_Image replaces that default unless it is empty or NONE.
        if (strFaneImage != string.Empty && strFaneImage.ToUpper() != "NONE")
            m_sFaceTex = strFaneImage;

        m_bSkipBtn = Convert.ToBoolean(kElement.GetAttribute("Skip_Button"));

        // An empty Set_Active means false; otherwise the value must read as true or false, or
        // Convert throws.
        string strSetting_btn = kElement.GetAttribute("Set_Active");
        if (!string.IsNullOrEmpty(strSetting_btn))
        {
            m_bSettingBtn = Convert.ToBoolean(strSetting_btn);
        }
        else
        {
            m_bSettingBtn = false;
        }


            m_sSkipBtnRange = kElement.GetAttribute("Skip_Range");
        m_nPriority = Convert.ToInt32(kElement.GetAttribute("Priority"));

        string strHis = kElement.GetAttribute("Complete");
        // The same Complete attribute is also read here as a comma-separated list.
        if (!string.IsNullOrEmpty(strHis) && strHis.ToUpper() != "NONE")
        {
            string[] arrayContents = strHis.Split(',');
            foreach (string v in arrayContents)
            {
                m_listAssociatedTutorial.Add(v.ToUpper());
            }
        }

        string strLastestTournament = kElement.GetAttribute("CheckTournament");
        // Empty or NONE leaves the list empty.
        if (!string.IsNullOrEmpty(strLastestTournament) && strLastestTournament.ToUpper() != "NONE")
        {
            string[] arrayContents = strLastestTournament.Split(',');
            foreach (string v in arrayContents)
            {
                int id = -1;
                if (!int.TryParse(v, out id))
                    continue;

                m_lstCheckLastTournament.Add(id);
            }
        }

        string strViewCount = kElement.GetAttribute("ViewCount");
        // int.Parse throws when ViewCount is present but not numeric.
        if (!string.IsNullOrEmpty(strViewCount))
        {
            m_ViewCount = int.Parse(strViewCount);
        }

        // Each stat stays 0 when its attribute is empty; Int16.Parse throws on values outside
        // -32768..32767.
        string strPlayerStat = kElement.GetAttribute("STAT_P");
        if(!string.IsNullOrEmpty(strPlayerStat) )
        {
            Stat_P = Int16.Parse(strPlayerStat);
        }
        strPlayerStat = kElement.GetAttribute("STAT_I");
        if (!string.IsNullOrEmpty(strPlayerStat))
        {
            Stat_I = Int16.Parse(strPlayerStat);
        }
        strPlayerStat = kElement.GetAttribute("STAT_C");
        if (!string.IsNullOrEmpty(strPlayerStat))
        {
            Stat_C = Int16.Parse(strPlayerStat);
        }
        strPlayerStat = kElement.GetAttribute("STAT_S");
        if (!string.IsNullOrEmpty(strPlayerStat))
        {
            Stat_S = Int16.Parse(strPlayerStat);
        }
        return true;
    }

    /// <summary>
    /// Lobby layout that anchors everything to the top centre of the safe area. Click, event and
    /// image points are passed with size 0, so only x and y move. Example: in a safe area at x 0
    /// and width 1000, a scaled click x of 40 becomes 540, while the click width and height keep
    /// their scaled values. Emphasis rects pass their own size, so each is centred on the midline
    /// before its margin is added. The text box is not moved here.
    /// </summary>
    protected void ResetPositionMainUI()
    {
        clickAlign = TextureMgr.AlignOPT.CENTER_TOP;
        eventAlign = TextureMgr.AlignOPT.CENTER_TOP;
        cymphasisAlign = TextureMgr.AlignOPT.CENTER_TOP;
        imgAlign = TextureMgr.AlignOPT.CENTER_TOP;

        float fUISize = TextureMgr.Instance.SCALE;
        Rect mainrect = CUtil.Instance.GetSafeAreaRect();

        Rect rectTemp = GetAlignRect(mainrect, clickAlign, m_ClickRect.x, m_ClickRect.y, 0, 0);
        m_ClickRect.x = rectTemp.x;
        m_ClickRect.y = rectTemp.y;

        for(int i= 0; i < m_listCymphasisRect.Count; ++i)
        {
            Rect tempCymphasisRect = GetAlignRect(mainrect, cymphasisAlign, m_listCymphasisRect[i].x, m_listCymphasisRect[i].y, m_listCymphasisRect[i].width, m_listCymphasisRect[i].height);
            m_listCymphasisRect[i] = tempCymphasisRect;
        }

        Rect eventRect = new Rect(m_EventPos.x, m_EventPos.y, 0, 0);
        Rect rectEventTemp = GetAlignRect(mainrect, eventAlign, eventRect.x, eventRect.y, 0, 0);
        m_EventPos.x = rectEventTemp.x;
        m_EventPos.y = rectEventTemp.y;

        Rect imgRect = GetAlignRect(mainrect, imgAlign, m_TextImgPos.x, m_TextImgPos.y, 0, 0);
        m_TextImgPos.x = imgRect.x;
        m_TextImgPos.y = imgRect.y;
    }
    /// <summary>
    /// In-game layout. Each anchor is read from its *_Range string, then every position is placed
    /// relative to the safe area. The whole click rect, size included, replaces m_ClickRect, so
    /// right and bottom anchors measure the margin from the rect's far edge.
    /// </summary>
    protected void ResetPositionInGame(string sClickAlign, string sEventAlign, string sCymphasisAlign, string sImgAlign, bool isUIScale)
    {
        XMLUtil.StringToEnum(sClickAlign, ref clickAlign);
        XMLUtil.StringToEnum(sEventAlign, ref eventAlign);
        XMLUtil.StringToEnum(sCymphasisAlign, ref cymphasisAlign);
        XMLUtil.StringToEnum(sImgAlign, ref imgAlign);

        Rect mainrect = CUtil.Instance.GetSafeAreaRect();

        // Ratios against a 960x640 reference; resizing happens only when isUIScale is false and
        // the safe area is wider than 960. Example: a 1920x1080 safe area gives 2 and 1.6875, so
        // widths double and heights grow by 1.6875.
        float widthRatio  = mainrect.width / 960f;
        float heightRatio = mainrect.height / 640f;

        if (isUIScale == false && widthRatio > 1.0f)
        {
            m_ClickRect.width *= widthRatio;
            m_ClickRect.height *= heightRatio;
        }

        Rect clickRect = GetAlignRect(mainrect, clickAlign, m_ClickRect.x, m_ClickRect.y, m_ClickRect.width, m_ClickRect.height);
        m_ClickRect = clickRect;
       
        for (int i = 0; i < m_listCymphasisRect.Count; ++i)
        {
            if (isUIScale == false && widthRatio > 1.0f)
            {
                // Rect is a struct, so list items are rebuilt rather than edited in place.
                m_listCymphasisRect[i] = new Rect(m_listCymphasisRect[i].x, m_listCymphasisRect[i].y, m_listCymphasisRect[i].width * widthRatio, m_listCymphasisRect[i].height);
                m_listCymphasisRect[i] = new Rect(m_listCymphasisRect[i].x, m_listCymphasisRect[i].y, m_listCymphasisRect[i].width, m_listCymphasisRect[i].height * heightRatio);
            }

            Rect resetRect = GetAlignRect(mainrect, cymphasisAlign, m_listCymphasisRect[i].x, m_listCymphasisRect[i].y, m_listCymphasisRect[i].width, m_listCymphasisRect[i].height);
            m_listCymphasisRect[i] = resetRect;       
        }

        Rect eventRect = new Rect(m_EventPos.x, m_EventPos.y, 0, 0);
        Rect resetEventRect = GetAlignRect(mainrect, eventAlign, eventRect.x, eventRect.y, 0, 0);
        m_EventPos.x = resetEventRect.x;
        m_EventPos.y = resetEventRect.y;

        // The text box Y is anchored with the event anchor, using x 0 so only Y is taken.
        eventRect = new Rect(0, m_TextBoxPos.y, 0, 0);
        Rect resetTextBoxRect = GetAlignRect(mainrect, eventAlign, 0, eventRect.y, 0, 0);
        m_TextBoxPos.y = resetTextBoxRect.y;

        eventRect = new Rect(m_TextImgPos.x, m_TextImgPos.y, 0, 0);
        Rect resetImgRect = GetAlignRect(mainrect, imgAlign, eventRect.x, eventRect.y, 0, 0);
        m_TextImgPos.x = resetImgRect.x;
        m_TextImgPos.y = resetImgRect.y;
    }

    /// <summary>
    /// Places a sizex by sizey rect inside parentRect according to opt. Margins are added on left
    /// and top, subtracted on right and bottom so they count inward, and added after centring on
    /// the middle axes. Example: CENTER_TOP in (0, 0, 960, 640) with margins (10, 20) and size
    /// (100, 50) gives x = 480 - 50 + 10 = 440 and y = 20. An option not listed returns (0, 0, 0,
    /// 0).
    /// </summary>
    protected Rect GetAlignRect(Rect parentRect, TextureMgr.AlignOPT opt, float margin_x, float margin_y, float sizex, float sizey)
    {
        Rect resultRect = new Rect(0, 0, 0, 0);
        switch (opt)
        {
            case TextureMgr.AlignOPT.LEFT_TOP:
                {
                    resultRect = new Rect(parentRect.x + margin_x
                                          , parentRect.y + margin_y
                                          , sizex
                                          , sizey);
                }
                break;
                
            
            case TextureMgr.AlignOPT.CENTER_TOP:
                {
                    resultRect = new Rect(parentRect.x + parentRect.width / 2f - sizex / 2f + margin_x
                                           , parentRect.y + margin_y
                                           , sizex
                                           , sizey);
                }
                break;
            case TextureMgr.AlignOPT.RIGHT_TOP:
                {
                    resultRect = new Rect(parentRect.x + parentRect.width - sizex - margin_x
                                          , parentRect.y + margin_y
                                          , sizex
                                          , sizey);
                }
                break;
            case TextureMgr.AlignOPT.LEFT_MID:
                {
                    resultRect = new Rect(parentRect.x + margin_x
                                          , parentRect.y + parentRect.height / 2f - sizey / 2f + margin_y
                                          , sizex
                                          , sizey);
                }
                break;
            case TextureMgr.AlignOPT.CENTER_MID:
                {
                    resultRect = new Rect(parentRect.x + parentRect.width / 2f - sizex / 2f + margin_x
                                          , parentRect.y + parentRect.height / 2f - sizey / 2f + margin_y
                                          , sizex
                                          , sizey);
                }
                break;
            case TextureMgr.AlignOPT.RIGHT_MID:
                {
                    resultRect = new Rect(parentRect.x + parentRect.width - sizex - margin_x
                                          , parentRect.y + parentRect.height / 2f - sizey / 2f + margin_y
                                          , sizex
                                          , sizey);
                }
                break;
            case TextureMgr.AlignOPT.LEFT_BOT:
                {
                    resultRect = new Rect(parentRect.x + margin_x
                                          , parentRect.y + parentRect.height - sizey - margin_y
                                          , sizex
                                          , sizey);
                }
                break;
            case TextureMgr.AlignOPT.CENTER_BOT:
                {
                    resultRect = new Rect(parentRect.x + parentRect.width / 2f - sizex / 2f + margin_x
                                          , parentRect.y + parentRect.height - sizey - margin_y
                                          , sizex
                                          , sizey);
                }
                break;
            case TextureMgr.AlignOPT.RIGHT_BOT:
                {
                    resultRect = new Rect(parentRect.x + parentRect.width - sizex - margin_x
                                          , parentRect.y + parentRect.height - sizey - margin_y
                                          , sizex
                                          , sizey);
                }
                break;
        }

        return resultRect;
    }
    /// <summary>
    /// Maps a tutorial type to its condition check, and both use-item types share one class. Any
    /// other type returns null, which makes IsEnable skip the per-type check and SetConditionValue
    /// do nothing.
    /// </summary>
    public TutorialCondition FactoryCondition(TutorialStruct.TUTORIAL_TYPE eType)
    {
        switch(eType)
        {
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_ROUNDING:
                return new TutorialCondition_Rounding();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_EQUIPCLUB:
                return new TutorialCondition_EquipClub();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_EQUIPCLOTHES:
                return new TutorialCondition_EquipFashion();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_EQUIPBALL:
                return new TutorialCondition_EquipGolfBall();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_USESKILL:
                return new TutorialCondition_UseSkill();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_USESKILL2:
                return new TutorialCondition_UseSkill2();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_ACHIEVEMENT:
                return new TutorialCondition_Achievement();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_CLOTHES_CHANCE:
                return new TutorialCondition_Clothes_Chance();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_RESULT1:
                return new TutorialCondition_Result1();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_RESULT2:
                return new TutorialCondition_Result2();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_HEART:
                return new TutorialCondition_Heart();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_UNPLAYABLE:
                return new TutorialCondition_Unplayable();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_ENCHANT:
                return new TutorialCondition_Enchant();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAIL_BOX:
                return new TutorialCondition_MailBox();
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_USEITEM:
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_USEITEM2:
                return new TutorialCondition_UseItem();
            default:
                return null;
        }            
    }
}

/// <summary>
/// Gate that decides whether a step may start for the current player. Parse sets quest, tournament,
/// hole and all-quest-clear to -1 from NONE, and -1 means no restriction.
/// </summary>
public class TutorialJoinCondition
{
    public int                               m_iMinLevel;
    public int                               m_iMaxLevel;
    private HashSet<eCHAR_GRADE>             m_setEnableGrade = new HashSet<eCHAR_GRADE>();       // 봐야할 유저 계급
    
    /// <summary>
    /// Read only through IsLastPlayMode and IsCheckPlayModeCondition, not by IsEnable.
    /// </summary>
    private HashSet<eGAME_MODE_>             m_setGameMode = new HashSet<eGAME_MODE_>();          // 최근에 해야할 게임 모드중

    public int                               m_nQuest;
    public int                               m_nTournament;
    public int                               m_nHole;
    public int                               m_nTournamentAllQuestClear;
    
    private TutorialCondition                m_Condition;

    /// <summary>
    /// Checks rules in order and stops at the first failure. The level range is inclusive and
    /// applies only when neither bound is -1. A set tournament ID fails when no tournament is
    /// selected, and the quest must be cleared. The hole number must match, the per-type condition
    /// must pass, and the tournament in m_nTournamentAllQuestClear must not have every quest
    /// cleared. Finally the grade set must hold CHAR_ALL or eGrade. Example: with levels 5,10 a
    /// level-11 player fails at once.
    /// </summary>
    public bool IsEnable(int iLevel, eCHAR_GRADE eGrade)
    {
        if(m_iMinLevel != -1 && m_iMaxLevel != -1)
        {
            if(m_iMinLevel > iLevel || m_iMaxLevel < iLevel)  
            {
                return false;
            }
        }

        if(m_nTournament != -1)
        {
            if (LobbyActionMgr.Instance.SelectTournament != null)
            {
                if (LobbyActionMgr.Instance.SelectTournament.ID != m_nTournament)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        if (m_nQuest != -1)
        {           
            if (Singleton<QuestManager>.Instance.CheckQuestClear(m_nQuest, false) == false)
            {
                return false;
            }
        }

        if (m_nHole != -1)
        {
            if (CTerrain.Instance().GetHoleNumber() != m_nHole)
                return false;
        }

        if( m_Condition != null )
        {
            if( m_Condition.CheckCondition() == false )
            {
                return false;
            }
        }

        if (m_nTournamentAllQuestClear != -1)
        {
            // Inverted rule: the step is hidden once every quest of that tournament is cleared.
            if (Singleton<QuestManager>.Instance.IsAllQuestClearTournament(m_nTournamentAllQuestClear) == true)
            {
                return false;
            }
        }

        return IsIncludeGrade(eCHAR_GRADE.CHAR_ALL) || IsIncludeGrade(eGrade);
    }

    public bool IsIncludeGrade(eCHAR_GRADE grade)
    {
        return m_setEnableGrade.Contains(grade);
    }

    public bool IsLastPlayMode(eGAME_MODE_ gamemode)
    {
        return m_setGameMode.Contains(gamemode);
    }

    /// <summary>
    /// True when LastestGameMode named at least one mode that parsed.
    /// </summary>
    public bool IsCheckPlayModeCondition()
    {
        if (m_setGameMode.Count > 0)
            return true;

        return false;
    }

    /// <summary>
    /// Writes into the condition that Parse stored, so Parse must run first.
    /// </summary>
    public void SetConditionValue(float fValue)
    {
        if( m_Condition != null )
        {
            m_Condition.m_fValue = fValue;
        }
    }
    /// <summary>
    /// User_Level must hold at least two comma-separated integers, min then max; -1,-1 turns the
    /// level check off. User_Grade falls back to Grade when empty. Grade names are upper-cased and
    /// prefixed with CHAR_, and names that fail to parse are dropped.
    /// </summary>
    public bool Parse(XmlElement kElement, TutorialCondition kCondition)
    {
        m_Condition = kCondition;
        string strUserLevel = kElement.GetAttribute("User_Level");      
        string[] arrayContents = strUserLevel.Split(',');
        m_iMinLevel = Convert.ToInt32(arrayContents[0]);
        m_iMaxLevel = Convert.ToInt32(arrayContents[1]);

        string strGrade = kElement.GetAttribute("User_Grade");
        if (string.IsNullOrEmpty(strGrade))
        {
            strGrade = kElement.GetAttribute("Grade");
        }
        
        arrayContents = strGrade.Split(',');
        for(int i = 0; arrayContents.GetLength(0) > i; ++i)
        {
            eCHAR_GRADE gradeType = eCHAR_GRADE.CHAR_MAX;
            if (XMLUtil.StringToEnum("CHAR_" + arrayContents[i].ToUpper(), ref gradeType))
            {
                m_setEnableGrade.Add(gradeType);
            }
        }

        string strLastestGameMode = string.Empty;
        if (kElement.HasAttribute("LastestGameMode"))
        {
            strLastestGameMode = kElement.GetAttribute("LastestGameMode");
        }
        
        // Empty or NONE clears the set, but the split below still runs on that text, so only names
        // that map to a GAME_MODE_ member are added.
        if (string.IsNullOrEmpty(strLastestGameMode) || strLastestGameMode.ToUpper().Equals("NONE"))
        {
            m_setGameMode.Clear();
        }

        arrayContents = strLastestGameMode.Split(',');
        for (int i = 0; arrayContents.GetLength(0) > i; ++i)
        {
            eGAME_MODE_ gamemode = eGAME_MODE_.GAME_MODE_MAX;
            if (XMLUtil.StringToEnum("GAME_MODE_" + arrayContents[i].ToUpper(), ref gamemode))
            {
                m_setGameMode.Add(gamemode);
            }
        }

        // Quest, Tournament and Hole take NONE for no restriction. Any other value must be an
        // integer, so a missing attribute, read as an empty string, throws.
        string strQuest = kElement.GetAttribute("Quest");
        if (strQuest == "NONE")
            m_nQuest = -1;
        else
            m_nQuest = Convert.ToInt32(strQuest);

        string strTournament = kElement.GetAttribute("Tournament");
        if (strTournament == "NONE")
            m_nTournament = -1;
        else
            m_nTournament = Convert.ToInt32(strTournament);

        string strHole = kElement.GetAttribute("Hole");
        if (strHole == "NONE")
            m_nHole = -1;
        else
            m_nHole = Convert.ToInt32(strHole);

        string strTournamentAllQuestClear = kElement.GetAttribute("TournamentAllQuestClear");
        // Unlike the three above, this one also treats an empty value as no restriction.
        if (string.IsNullOrEmpty(strTournamentAllQuestClear) || strTournamentAllQuestClear == "NONE")
            m_nTournamentAllQuestClear = -1;
        else
            m_nTournamentAllQuestClear = Convert.ToInt32(strTournamentAllQuestClear);

        return true;
    }

}

/// <summary>
/// Base per-type check that always passes. SetConditionValue copies Value_0 into m_fValue, which
/// subclasses use as a threshold.
/// </summary>
public class TutorialCondition
{
    public float m_fValue;
   
    public virtual bool CheckCondition() { return true; }
}

/// <summary>
/// Passes only when the player owns exactly one club and has none equipped.
/// </summary>
public class TutorialCondition_EquipClub : TutorialCondition
{
    public override bool CheckCondition()
    {
        if(Singleton<InvenManager>.Instance.GetClubItemCount() == 1&& Singleton<InvenManager>.Instance.GetEquipClub() == null)
        {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Passes when any fashion item is owned and the equipped cap ID is 0.
/// </summary>
public class TutorialCondition_EquipFashion : TutorialCondition
{
    public override bool CheckCondition()
    {
        if (Singleton<InvenManager>.Instance.GetFashionItemCount() > 0 && Singleton<InvenManager>.Instance.GetEquipFashionItemId( eEQ_FASHION_TYPE.EQ_FASHION_CAP) == 0)
        {
            return true;
        }

        return false;
    }
}

/// <summary>
/// Passes while no golf ball is equipped.
/// </summary>
public class TutorialCondition_EquipGolfBall : TutorialCondition
{
    public override bool CheckCondition()
    {
        if (Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.EQ_USE_GOLFBALL) == null)
        {
            return true;
        }

        return false;
    }
}

/// <summary>
/// Passes while the player's ball lies on the green.
/// </summary>
public class TutorialCondition_Rounding : TutorialCondition
{
    public override bool CheckCondition()
    {
        if (CPlayerManager.MyPlayerInstance().GetBallTerrainType() == TERRAINTYPE.TT_GREEN)
        {
            return true;
        }

        return false;
    }
}

/// <summary>
/// Passes when the player has at least the threshold in GP and every skill index from 0 up to
/// SKILL_COUNT is below level 1. For example, threshold 500 with 400 GP fails before the skill loop
/// runs.
/// </summary>
public class TutorialCondition_UseSkill : TutorialCondition
{
    public override bool CheckCondition()
    {
        var myPlayer = Singleton<RoomManager>.Instance.MyPlayer;

        var bEnoughMoney = (float)myPlayer.m_MyInfo.gpMoney >= m_fValue;
        if (!bEnoughMoney)
        {
            return false;
        }

        for (int i = 0; i < (int)SKILL.SKILL_COUNT; ++i)
        {          
            int nLv = myPlayer.GetMySkillLevel((gs.SKILL)i, false);
            if (nLv >= 1)
                return false;         
        }

        return true;
    }
}

/// <summary>
/// Passes once the draw-shot skill is at level 1 or higher.
/// </summary>
public class TutorialCondition_UseSkill2 : TutorialCondition
{
    public override bool CheckCondition()
    {
        var myPlayer = Singleton<RoomManager>.Instance.MyPlayer;

        int nLv = myPlayer.GetMySkillLevel(SKILL.SKILL_DRAWSHOT, false);
        if (nLv >= 1)
            return true;
      
        return false;
    }
}

/// <summary>
/// Passes only on the result screen while at least one new achievement mark is pending.
/// </summary>
public class TutorialCondition_Achievement : TutorialCondition
{
    public override bool CheckCondition()
    {
        if( Singleton<ArchiveManager>.Instance.m_nNewMark >= 1 && CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_RESULT )
        {
            return true;
        }

        return false;
    }
}

/// <summary>
/// Passes only when the use-item inventory has room, clubs plus golf bags are below the club
/// capacity, and GP meets the threshold; a full inventory of either kind fails.
/// </summary>
public class TutorialCondition_Clothes_Chance : TutorialCondition
{
    public override bool CheckCondition()
    {
        int nClothes_count = Singleton<InvenManager>.Instance.GetUseItemCount();
        int maxClothes_count = Singleton<InvenManager>.Instance.GetUseMaxInventoryCount();

        int nclubtem_count = Singleton<InvenManager>.Instance.GetClubItemCount() + Singleton<InvenManager>.Instance.GetGolfBagItemCount();
        int maxclubItem_count = Singleton<InvenManager>.Instance.GetClubMaxInventoryCount();

        bool bEnough1 = nClothes_count < maxClothes_count;
        bool bEnough2 = nclubtem_count < maxclubItem_count;

        bool bEnoughMoney = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney >= m_fValue;
        if (bEnough1 && bEnough2 && bEnoughMoney)
        {
            return true;
        }

        return false;
    }
}
/// <summary>
/// Passes when drink is at least the threshold; Heart below is its exact opposite for the same
/// threshold.
/// </summary>
public class TutorialCondition_Result1 : TutorialCondition
{
    public override bool CheckCondition()
    {
        if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink >= m_fValue)
        {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Always passes, like the base class.
/// </summary>
public class TutorialCondition_Result2 : TutorialCondition
{
    public override bool CheckCondition()
    {
        return true;
    }
}

public class TutorialCondition_Heart : TutorialCondition
{
    public override bool CheckCondition()
    {
        if(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink < m_fValue)
        {
            return true;
        }

        return false;
    }
}

/// <summary>
/// Passes only in a current tournament of type STROKE or MATCH; with no tournament it fails.
/// </summary>
public class TutorialCondition_Unplayable : TutorialCondition
{
    public override bool CheckCondition()
    {
        if(Singleton<RoomManager>.Instance.CurTournament != null)
        {
            if (Singleton<RoomManager>.Instance.CurTournament.m_eGameType == gs.Tournament.GAME_TYPE.STROKE || Singleton<RoomManager>.Instance.CurTournament.m_eGameType == gs.Tournament.GAME_TYPE.MATCH)
            {
                return true;
            }
        }
        return false;
    }
}

/// <summary>
/// Walks the clubs from GetFirstClubItem(true) through GetNextClubItem until null, and fails on the
/// first enchanted club. It passes only when no club is enchanted; with no club, or with GP below
/// the threshold, it fails.
/// </summary>
public class TutorialCondition_Enchant : TutorialCondition
{
    public override bool CheckCondition()
    {
        InvenClubItem item = Singleton<InvenManager>.Instance.GetFirstClubItem(true);

        if (item != null && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney >= m_fValue)
        {
            do
            {
                if (item.m_Inven.enchantInfo.enchantLevel > 0)
                {
                    return false;
                }
                item = Singleton<InvenManager>.Instance.GetNextClubItem();
            } while (item != null);

            return true;
        }
        return false;
    }
}

/// <summary>
/// Passes while the mail list holds at least one entry.
/// </summary>
public class TutorialCondition_MailBox : TutorialCondition
{
    public override bool CheckCondition()
    {
        if (Singleton<PostManager>.Instance.mPostList.Count > 0)
        {
            return true;
        }
        return false;
    }
}
