/*
 * Builds a hole-result overlay for gamble matches: the background control clears any each-hole
 * leaderboard, then creates a ranked list of player reward rows, a counter for the current hole
 * and, when nobody won, a counter for the next hole. Rows come from GameHistoryManager's rank
 * cursor, are sorted by total compensation, and are laid out as a winner block above a loser
 * block. Each counter and row animates its number from an old value to a new one. The background
 * holds for 1.5 seconds, starts the animations, and, once nothing is animating and at least 5.5
 * seconds have passed, asks for the next hole (except on the last hole) and destroys itself; the
 * static Instance refers to the open overlay until then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Panel listing every player's result for the hole. The constructor collects results and builds
/// one row per player; the background reads the winner list, count and row positions back through
/// the getters.
/// </summary>
public class UI_GambleHoleReultReward : GuiControl
{
  private int playercnt;

  private bool m_bNoWinner = true;

  private int m_iWinnerCnt;

  /// <summary>
  /// Screen-space centre of each winner row, in sorted order. The background takes this same list
  /// object as its move targets and may add to it.
  /// </summary>
  private List<Vector2> m_posWinner;

  /// <summary>
  /// Panel background; its width and height size the panel's rect in the constructor.
  /// </summary>
  private TexInfo m_ImgBG = TaiManager.Instance.GetInfo("ios_gamble_prize_back");

  /// <summary>
  /// Every collected result, later sorted in MakeChild; the winner list keeps collection order.
  /// </summary>
  private List<HoleResultData> m_lstCurrHoleResultDatas;
  private List<HoleResultData> m_lstWinnerHoleResultDatas;

  /// <summary>
  /// Sizes the panel from its background image, gathers results through the rank cursor, then
  /// builds the rows, so all getters are valid as soon as construction returns.
  /// </summary>
  public UI_GambleHoleReultReward(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx , float marginy)
  {
    playercnt = RoomManager.Instance.PlayerCount;

    OriginalInfo rt = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_ImgBG.Width, m_ImgBG.Height);
    Init(parent, rt);

    m_lstCurrHoleResultDatas = new List<HoleResultData>();
    m_lstCurrHoleResultDatas.Clear();

    m_lstWinnerHoleResultDatas = new List<HoleResultData>();
    m_lstWinnerHoleResultDatas.Clear();

    m_iWinnerCnt = 0;

    // Falls back to the previous hole when the current hole index has no first-ranked result; if
    // both are null the loop below never runs and the panel stays empty.
    HoleResultData holeResult = GameHistoryManager.Instance.GetFirstRank(RoomManager.Instance.GetHoleArrayIndex());
    if (holeResult == null)
    {
      holeResult = GameHistoryManager.Instance.GetFirstRank(
          GameHistoryManager.Instance.GetPrevHole(RoomManager.Instance.GetHoleArrayIndex() - 1));
    }

    m_posWinner = new List<Vector2>();
    m_posWinner.Clear();

    // GetFirstRank must come before GetNextRank, which keeps advancing a cursor inside
    // GameHistoryManager until it returns null.
    for (; holeResult != null; holeResult = GameHistoryManager.Instance.GetNextRank())
    {
      if (holeResult.isGambleHoleWinner)
      {
        m_iWinnerCnt++;
        m_lstWinnerHoleResultDatas.Add(holeResult);
      }

      m_lstCurrHoleResultDatas.Add(holeResult);
    }

    // Runs after both lists are filled, because the loser block's start depends on m_iWinnerCnt.
    MakeChild();
  }

  /// <summary>
  /// Sorts the results and creates one reward row per player, placing winners and losers in
  /// separate vertical blocks.
  /// </summary>
  private void MakeChild()
  {
    // With no results, no rows are created and m_posWinner stays the empty list from the
    // constructor.
    if (m_lstCurrHoleResultDatas.Count <= 0)
    {
      return;
    }

    // Orders by total compensation, highest first, and breaks ties by login id; totals 300, 120
    // and 120 give the 300 row first, then the two 120 rows in login id order.
    m_lstCurrHoleResultDatas.Sort((data1, data2) =>
        {
          if (data1.totalGambleCompansation == data2.totalGambleCompansation)
            return data1.loginId.CompareTo(data2.loginId);
          else
            return data1.totalGambleCompansation.CompareTo(data2.totalGambleCompansation) * -1;
        }
    );

    TexInfo ImgBG_Wining = TaiManager.Instance.GetInfo("ios_gamble_prize_bar_win");
    TexInfo ImgBG_Lose = TaiManager.Instance.GetInfo("ios_gamble_prize_bar_lose");

    // Row step is the bar image height plus a shared spacing value, so the next row begins right
    // below the previous bar.
    float HeightMargin_WiningButton = ImgBG_Wining.Height + ValueTester.GetValue(3);
    float HeightMargin_LosingButton = ImgBG_Lose.Height + ValueTester.GetValue(3);

    // The extra gap between the two blocks only applies when at least one winner row exists.
    float HeightMargin_NonWinner = m_iWinnerCnt > 0 ? ValueTester.GetValue(4, 10) : 0;
    float HeightMargin_Start_All = ValueTester.GetValue(2, 75);
    float HeightMargin_Start_Winner = HeightMargin_Start_All;
    // Losers begin after every winner row; for example a start of 75, a step of 43, two winners
    // and a gap of 10 put the first loser at 171 plus the final offset.
    float HeightMargin_Start_Loser = HeightMargin_Start_Winner + (HeightMargin_WiningButton * m_iWinnerCnt) + HeightMargin_NonWinner + ValueTester.GetValue(1);

    int iWinCnt = 0;
    int iLoseCnt = 0;

    m_posWinner = new List<Vector2>();
    m_posWinner.Clear();

    foreach (var var in m_lstCurrHoleResultDatas)
    {
      if (var.isGambleHoleWinner)
      {
        // Records the vertical middle of this winner's bar, scaled into screen space from the
        // panel top, so a move can aim at the bar's centre.
        m_posWinner.Add(new Vector2((float)(mRect.center.x + ValueTester.GetValue(5, 25) * SCALE), (float)(mRect.y + (HeightMargin_Start_Winner + HeightMargin_WiningButton * (iWinCnt) + ImgBG_Wining.Height / 2) * SCALE)));

        // The row's top margin grows by one winner step per earlier winner, counted by iWinCnt.
        new UI_GambleHoleReultRewardPlayer(this,
            TextureMgr.AlignOPT.CENTER_TOP,
            ValueTester.GetValue(5, 25) * SCALE,
            HeightMargin_Start_Winner + HeightMargin_WiningButton * (iWinCnt),
            var.loginId);

        ++iWinCnt;
      }else{
        // Loser rows stack the same way from the loser start, using the losing bar height as the
        // step and their own counter.
        new UI_GambleHoleReultRewardPlayer(this,
            TextureMgr.AlignOPT.CENTER_TOP,
            ValueTester.GetValue(5, 25) * SCALE,
            HeightMargin_Start_Loser + HeightMargin_LosingButton * (iLoseCnt),
            var.loginId);
        ++ iLoseCnt;
      }
    }
    if (m_iWinnerCnt > 1)
    {
      m_bNoWinner = false;
    }
  }

  /// <summary>
  /// True while any row is still counting its reward; every row is polled instead of stopping at
  /// the first true.
  /// </summary>
  public bool IsAni()
  {
    bool bIsAni = false;
    // The loop casts each child to a reward row, so only row controls may be added as children of
    // this panel.
    foreach (UI_GambleHoleReultRewardPlayer rewardaction in mChildren)
    {
      if (rewardaction == null)
        continue;

      if (rewardaction.IsAni())
      {
        bIsAni = true;
      }
    }

    return bIsAni;
  }

  /// <summary>
  /// Draws the background, four column headers sharing one vertical offset, and a gold title that
  /// depends on whether anyone won, before the child rows.
  /// </summary>
  public override void Draw(Material mat)
  {
    TextureMgr.Instance.DrawInfo(m_ImgBG, mRect.center, TextureMgr.AlignOPT.CENTER_MID);

    TextureMgr.Instance.DrawFont("font20",
        mRect.center.x + ValueTester.GetValue(50, -172) * SCALE,
        mRect.center.y + ValueTester.GetValue(54, -174) * SCALE,
        LocalizedMgr.Instance.GetLocalText("SOURCECODE_2228"),
        gs.gsColor.TextColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);

    TextureMgr.Instance.DrawFont("font20",
        mRect.center.x + ValueTester.GetValue(51, -2) * SCALE,
        mRect.center.y + ValueTester.GetValue(54, -174) * SCALE,
        LocalizedMgr.Instance.GetLocalText("SOURCECODE_2229"),
        gs.gsColor.TextColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);

    TextureMgr.Instance.DrawFont("font20",
        mRect.center.x + ValueTester.GetValue(52, 97) * SCALE,
        mRect.center.y + ValueTester.GetValue(54, -174) * SCALE,
        LocalizedMgr.Instance.GetLocalText("SOURCECODE_2230"),
        gs.gsColor.TextColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);

    TextureMgr.Instance.DrawFont("font20",
        mRect.center.x + ValueTester.GetValue(53, 238) * SCALE,
        mRect.center.y + ValueTester.GetValue(54, -174) * SCALE,
        LocalizedMgr.Instance.GetLocalText("SOURCECODE_2231"),
        gs.gsColor.TextColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);

    // With zero winners a fixed message is shown; otherwise the title text is formatted with the
    // current hole number.
    if (m_iWinnerCnt <= 0)
    {
      TextureMgr.Instance.DrawFont("font20", 
          mRect.center.x + ValueTester.GetValue(57, 16) * SCALE,
          mRect.y + ValueTester.GetValue(58, 32) * SCALE,
          LocalizedMgr.Instance.GetLocalText("SOURCECODE_2227"),
          gs.gsColor.Gold, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f);
    }
    else
    {
      TextureMgr.Instance.DrawFont("font20", 
          mRect.center.x + ValueTester.GetValue(55, 16) * SCALE,
          mRect.y + ValueTester.GetValue(56, 32) * SCALE,
          string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2232"), GameHistoryManager.Instance.GetCurrentHole()),
          gs.gsColor.Gold, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f);
    }

    base.Draw(mat);
  }

  public override void Update(int timeElapsed)
  {
    base.Update(timeElapsed);
  }

  public int GetWinnerCnt()
  {
    return m_iWinnerCnt;
  }

  /// <summary>
  /// Returns the live winner list in collection order, not a copy.
  /// </summary>
  public List<HoleResultData> GetWinner()
  {
    return m_lstWinnerHoleResultDatas;
  }

  /// <summary>
  /// Falls back to a new empty list only while m_posWinner is null.
  /// </summary>
  public List<Vector2> GetWinnerPos()
  {
    if (m_posWinner == null)
    {
      return new List<Vector2>();
    }

    return m_posWinner;
  }

}

/// <summary>
/// Full-screen overlay that owns the result panel and hole counters, times the reveal, and closes
/// itself when the animations and minimum display time are over.
/// </summary>
public class UI_GambleHoleReultRewardBG : GuiControl
{
  private bool m_bNoWinner = false;
  private int m_iWinnerCnt;

  private UI_GambleHoleReultReward m_UI_GambleHoleReultReward = null;

  private UI_GambleHoleReultRewardCurrentHole m_UI_GambleHoleReultRewardCurrentHole = null;
  private UI_GambleHoleReultRewardNextHole m_UI_GambleHoleReultRewardNextHole = null;

  private UI_LeaderBoardNextButton m_sNextButton = null;

  private Vector2 m_posMoveStart;
  private List<Vector2> m_posMoveEnd;

  private int m_iAmount = 0;

  /// <summary>
  /// Points at the open overlay; cleared in onDestroy and onNextButton.
  /// </summary>
  public static UI_GambleHoleReultRewardBG Instance = null;

  private GambleMatchSkinsRewardData m_reward = null;
  private GuiImgBoundingEffect m_GuiImgBoundingEffect = null;

  /// <summary>
  /// Seconds since the overlay opened, driving both the 1.5-second hold and the 5.5-second minimum
  /// display.
  /// </summary>
  private float m_fHoldTime = 0.0f;
  private const float MAX_HOLD_TIME = 1.5f;
  private const float MAX_FINISH_TIME = 5.5f;

  /// <summary>
  /// Set once the hold time passes; StartMoveReward runs only while it is true and clears it again.
  /// </summary>
  public bool m_bAniStart = false;
  private bool m_bOnce;

  /// <summary>
  /// Replaces any open each-hole leaderboard, then builds the result panel first, because its
  /// winner count decides the current-hole counter's offset and text.
  /// </summary>
  public UI_GambleHoleReultRewardBG(GuiControl parent)
  {
    if (UI_LeaderBoard_EachHole_BG.Instance != null)
    {
      UI_LeaderBoard_EachHole_BG.Instance.Destroy(false);
    }

    Instance = this;

    OriginalInfo rt = TextureMgr.AdjRect(parent.ControlRt);
    Init(parent, rt);

    m_reward = GambleMatchManager.Instance.GetRewardSkinsWithMatchID(GambleMatchManager.Instance.SelectRound.Index);

    // The winner count read from this panel picks the counter layout below.
    m_UI_GambleHoleReultReward = new UI_GambleHoleReultReward(this, TextureMgr.AlignOPT.CENTER_MID, ValueTester.GetValue(10), ValueTester.GetValue(11, 50));
    m_iWinnerCnt = m_UI_GambleHoleReultReward.GetWinnerCnt();
    // Without a winner the current-hole counter shifts left to leave room for the next-hole
    // counter on the right.
    m_UI_GambleHoleReultRewardCurrentHole = new UI_GambleHoleReultRewardCurrentHole(this, TextureMgr.AlignOPT.CENTER_MID, ValueTester.GetValue(12, m_iWinnerCnt > 0 ? 0 : -200), ValueTester.GetValue(13, -240), m_iWinnerCnt > 0);

    // Move start repeats the current-hole counter's margins, scaled into screen space.
    m_posMoveStart = new Vector2((float)(mRect.center.x + ValueTester.GetValue(12, m_iWinnerCnt > 0 ? 0 : -200) * SCALE),
        (float)(mRect.center.y + ValueTester.GetValue(13, -240) * SCALE));
    m_posMoveEnd = new List<Vector2>();
    m_posMoveEnd.Clear();

    // This is the panel's own position list, so items added here also appear in the panel's
    // GetWinnerPos.
    m_posMoveEnd = m_UI_GambleHoleReultReward.GetWinnerPos();

    // No winner rows means no targets, so a next-hole counter is created and its centre becomes
    // the single move target; afterwards the list always holds at least one point.
    if (m_posMoveEnd.Count < 1)
    {
      m_posMoveEnd.Clear();

      m_UI_GambleHoleReultRewardNextHole = new UI_GambleHoleReultRewardNextHole(this, TextureMgr.AlignOPT.CENTER_MID, ValueTester.GetValue(14, 180), ValueTester.GetValue(15, -240));
      m_posMoveEnd.Add(new Vector2((float)(mRect.center.x + ValueTester.GetValue(14, 180) * SCALE),
            (float)(mRect.center.y + ValueTester.GetValue(15, -240) * SCALE)));
    }

    m_fHoldTime = 0.0f;

    // The next button exists only on the final hole, and onNextButton checks for it before
    // starting the ceremony.
    if (GameHistoryManager.Instance.GetCurrentHole() == RoomManager.Instance.CurTournament.m_byHoleCount)
    {
      // Screen margins are divided by SCALE so they fit the unscaled margin units the button
      // takes.
      m_sNextButton = new UI_LeaderBoardNextButton(this, "ios_btn_01_normal", "ios_btn_01_click", TextureMgr.AlignOPT.RIGHT_BOT, 95f + GuiManager.Instance.MarginX / TextureMgr.Instance.SCALE, 16f + GuiManager.Instance.MarginY / TextureMgr.Instance.SCALE);
    }
  }

  /// <summary>
  /// Runs the reward move once per target when the hold has ended; m_bOnce stops Update from
  /// calling it again.
  /// </summary>
  public void StartMoveReward()
  {
    if (m_bAniStart == false) return;

    m_bOnce = true;

    // Caps the amount at 100 for the move, however large the stacked reward is.
    m_iAmount = Mathf.Min(100, GambleMatchManager.Instance.StackHoleReward);

    // Each target plays a sound only if reward data was found; with none, every target is skipped.
    foreach (var var in m_posMoveEnd)
    {
      if (m_reward == null) continue;

      EffectSoundManager.Instance.PlayOneShot("UI/Gp");

      for (int i = 0; i < m_iAmount; i++)
      {
      }

      // Steps a shared chain index per target and wraps it at 100, keeping it within 0 to 99.
      MoneyActionMgr.Instance._nCahinIndex++;

      if (MoneyActionMgr.Instance._nCahinIndex >= 100)
      {
        MoneyActionMgr.Instance._nCahinIndex = 0;
      }
    }

    m_bAniStart = false;
  }

  /// <summary>
  /// Converts milliseconds to seconds and holds the children still for the first 1.5 seconds; at 16
  /// ms per frame that is about 94 frames.
  /// </summary>
  public override void Update(int timeElapsed)
  {
    int timeElap = 0;
    m_fHoldTime += timeElapsed / 1000.0f;

    // During the hold base.Update gets zero elapsed time, so the children's timers do not advance
    // yet.
    if (m_fHoldTime < MAX_HOLD_TIME)
    {
      timeElap = 0;
    }
    else
    {
      m_bAniStart = true;
      timeElap = timeElapsed;
    }

    // Starts the reward move only on the first frame after the hold.
    if (m_bAniStart && m_bOnce == false)
    {
      StartMoveReward();
    }

    if (m_GuiImgBoundingEffect != null && m_GuiImgBoundingEffect.IsEnd())
    {
      m_GuiImgBoundingEffect = null;
    }

    // Closes once nothing animates; since IsAni stays true below 5.5 seconds, the overlay always
    // shows at least that long.
    if (m_bAniStart && IsAni() == false)
    {
      // On the last hole no hole-ready request is sent; onNextButton handles the final case.
      if (GameHistoryManager.Instance.GetCurrentHole() != RoomManager.Instance.CurTournament.m_byHoleCount)
      {
        CNetwork.Instance.GAME_REQ_GAME_HOLE_READY();
      }

      onNextButton();
    }

    base.Update(timeElap);
  }

  /// <summary>
  /// True while any counter or row is animating or the minimum display time has not passed.
  /// </summary>
  public bool IsAni()
  {
    if (m_UI_GambleHoleReultRewardCurrentHole == null || m_UI_GambleHoleReultReward == null)
    {
      return false;
    }

    // After construction m_posMoveEnd always holds a point, so this early exit only matters if
    // that list is emptied later.
    if (m_posMoveEnd.Count < 1 && m_UI_GambleHoleReultRewardNextHole == null)
    {
      return false;
    }

    // The next-hole counter is typed as its own class here, so its own IsAni, hidden with new, is
    // the one called.
    return (m_UI_GambleHoleReultRewardCurrentHole.IsAni() ||
           (m_UI_GambleHoleReultRewardNextHole != null && m_UI_GambleHoleReultRewardNextHole.IsAni()) ||
            m_UI_GambleHoleReultReward.IsAni() ||
            m_fHoldTime < MAX_FINISH_TIME);
  }

  /// <summary>
  /// Maps a reward type to its icon texture name; an unknown type gives an empty string.
  /// </summary>
  public string GetRewardTypeImg(gs.GAMBLE_REWARD_TYPE type)
  {
    switch (type)
    {
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_STAR:
        return "ios_img_main_cashmark";
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_GP:
        return "ios_img_main_gpmark";
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_HEART:
        return "ios_img_main_drink";
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_CHIP:
        return "ios_img_main_mileage";
      default:
        return string.Empty;
    }
  }

  /// <summary>
  /// Dims the whole screen at 40 percent black, draws the children on top, then joins the nicknames
  /// of winners still in the room.
  /// </summary>
  public override void Draw(Material mat)
  {
    TextureMgr.Instance.DrawSolidRect(mRect, new Color(0.00f, 0.00f, 0.00f, 0.4f));

    base.Draw(mat);

    // Winners whose result is null or whose player is no longer in the room are skipped.
    string strWinners = string.Empty;
    if (m_UI_GambleHoleReultReward != null && m_UI_GambleHoleReultReward.GetWinner() != null)
    {
      foreach (var var in m_UI_GambleHoleReultReward.GetWinner())
      {
        if (var == null) continue;

        var player = RoomManager.Instance.GetPlayerByLoginId(var.loginId);
        if (player == null) continue;

        strWinners = strWinners + player.m_strNick + ",";
      }

      // Drops the trailing comma, so "A,B," becomes "A,B"; with no names there is no comma and the
      // string stays empty.
      var strComma = strWinners.LastIndexOf(',');
      if (strComma != -1)
      {
        strWinners = strWinners.Remove(strComma);
      }

    }
    string strCenterLine = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_"), strWinners);

  }

  /// <summary>
  /// Clears the static reference so nothing keeps a destroyed overlay.
  /// </summary>
  public override void onDestroy()
  {
    Instance = null;
    base.onDestroy();
  }

  /// <summary>
  /// Leaves the result screen: on the final hole with a next button, asks the current main game
  /// scene to check the ceremony, then destroys the overlay.
  /// </summary>
  public void onNextButton()
  {
    if (m_sNextButton != null && GameHistoryManager.Instance.GetCurrentHole() == RoomManager.Instance.CurTournament.m_byHoleCount)
    {
      (CSceneMgr.Instance.CurrentScene as SceneMainGame).CheckCeremony();
    }

    Instance = null;
    Destroy(false);
  }
}

/// <summary>
/// Close button that destroys its parent when that parent is the result overlay; under any other
/// parent it does nothing.
/// </summary>
public class UI_GambleHoleReultRewardBGClose : Gui2ImgBtn
{
  public UI_GambleHoleReultRewardBGClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EHT_GambleRewardResultClose)
  {

  }

  public override void ClickAction()
  {
    var menu = mParentControl as UI_GambleHoleReultRewardBG;

    if (menu != null)
    {
      menu.Destroy(false);
    }
  }
}

/// <summary>
/// Counter box showing a hole number, a text line and a reward number that counts down from the
/// stacked hole reward to zero.
/// </summary>
public class UI_GambleHoleReultRewardCurrentHole : GuiControl
{
  /// <summary>
  /// Value the counter starts from; set to zero when the count-down ends.
  /// </summary>
  protected int m_iCurrentHoleReward;
  protected GambleMatchSkinsRewardData reward;
  protected float progressDeltaTime; // 주기성을 갖는 ProgerssBar 주기용 임시 Delta
  protected bool _bUpSpAni = false; // 포인트 업 애니메이션
  protected int m_iPrintNum;

  /// <summary>
  /// Fixed colours; the gold one is chosen by GetRewardTypeString for heart, chip and unknown
  /// types.
  /// </summary>
  protected Color m_Color_GoldStar = new Color(1.0f, 0.8431373f, 0.3647059f, 1.0f);
  protected Color m_Color_GreenGP = new Color(0.6941177f, 1.0f, 0.39607844f, 1.0f);

  protected TexInfo m_ImgBG;
  protected Color m_infoColor;

  protected int m_iPrintHoleNum;
  protected string m_strPrintInfo;

  /// <summary>
  /// isWinner only picks the text line; the counter takes StackHoleReward and animates only when it
  /// is positive.
  /// </summary>
  public UI_GambleHoleReultRewardCurrentHole(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginX, float marginY, bool isWinner = true)
  {
    OriginalInfo rt = TextureMgr.AdjRect(parent, alignOpt, marginX, marginY, 0, 0);
    Init(parent, rt);

    reward = GambleMatchManager.Instance.GetRewardSkinsWithMatchID(GambleMatchManager.Instance.SelectRound.Index);

    m_iCurrentHoleReward = GambleMatchManager.Instance.StackHoleReward;

    if (m_iCurrentHoleReward > 0)
    {
      _bUpSpAni = true;
    }

    m_iPrintHoleNum = GameHistoryManager.Instance.GetCurrentHole();
    // The hole number is captured once here, so later changes to the current hole do not reach
    // this counter.
    m_strPrintInfo = LocalizedMgr.Instance.GetLocalText(isWinner ? "SOURCECODE_2224" : "SOURCECODE_2225");
  }

  /// <summary>
  /// Counts the printed number from the start value down to zero over about 2.5 seconds of received
  /// time.
  /// </summary>
  public override void Update(int timeElapsed)
  {
    float SCALE = TextureMgr.Instance.SCALE;
    float pointAniSpeed = 2;

    base.Update(timeElapsed);

    // Each millisecond adds 1/5000, so progressDeltaTime reaches 0.5 after 2500 ms.
    progressDeltaTime += timeElapsed / 5000.0f;

    if (_bUpSpAni)
    {
      // The slope is twice the negative reward, so at 0.5 the product cancels the start; for 50 it
      // is -100 and 50 + 0.5 × -100 = 0.
      float pointAniDeltaMax = pointAniSpeed * -m_iCurrentHoleReward;
      bool isReverse = pointAniDeltaMax < 0 ? true : false;

      int addPoint = m_iCurrentHoleReward + (int)(progressDeltaTime * pointAniDeltaMax);

      // Stops when the count reaches or passes zero, then pins the number and the start value to 0
      // so later frames print zero.
      if ((isReverse && (0 >= addPoint)) || (!isReverse && (0 < addPoint)))
      {
        addPoint = m_iCurrentHoleReward = 0;
        progressDeltaTime = 0;
        _bUpSpAni = false;
      }

      m_iPrintNum = addPoint;
    }
    else
    {
      // When not animating the stored value is printed and the timer is held at zero.
      m_iPrintNum = m_iCurrentHoleReward;
      progressDeltaTime = 0;
    }
  }

  public override void Draw(Material mat)
  {
    base.Draw(mat);

    TextureMgr.Instance.DrawInfo(m_ImgBG, mRect.center, new Vector2(1f,1f), Color.white, TextureMgr.AlignOPT.CENTER_MID); 

    TextureMgr.Instance.DrawFont("font30",
        mRect.center.x + ValueTester.GetValue(30, -143) * SCALE,
        mRect.center.y + ValueTester.GetValue(31, -22) * SCALE,
        m_iPrintHoleNum.ToString() + LocalizedMgr.Instance.GetLocalText("strkey_H"),
        gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID,0,0.95f);

    TextureMgr.Instance.DrawFont("font20",
        mRect.center.x + ValueTester.GetValue(32, 5) * SCALE,
        mRect.center.y + ValueTester.GetValue(33, -15) * SCALE,
        m_strPrintInfo,
        Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.87f);

    TextureMgr.Instance.DrawFont("font55",
        mRect.center.x + ValueTester.GetValue(34, 5) * SCALE,
        mRect.center.y + ValueTester.GetValue(35, 23) * SCALE,
        m_iPrintNum.ToString(),
        m_infoColor, TextureMgr.AlignOPT.LEFT_MID, 0, 0.81f);

  }

  /// <summary>
  /// Reads this class's flag only; the derived next-hole counter hides this method with its own.
  /// </summary>
  public bool IsAni()
  {
    return _bUpSpAni;
  }

  /// <summary>
  /// Returns a lowercase name for the reward type and, as a side effect, sets m_infoColor, which
  /// Draw uses for the big number.
  /// </summary>
  public string GetRewardTypeString(gs.GAMBLE_REWARD_TYPE type)
  {
    switch (type)
    {
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_STAR:
        m_infoColor = gs.gsColor.Orange;
        return "star";
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_GP:
        m_infoColor = gs.gsColor.Mellon;
        return "gp";
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_HEART:
        m_infoColor = m_Color_GoldStar;
        return "heart";
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_CHIP:
        m_infoColor = m_Color_GoldStar;
        return "chip";
      default:
        m_infoColor = m_Color_GoldStar;
        return string.Empty;
    }
  }
}

/// <summary>
/// Counter for the next hole that counts up from the match's win reward to that reward plus the
/// stacked hole reward.
/// </summary>
public class UI_GambleHoleReultRewardNextHole : UI_GambleHoleReultRewardCurrentHole
{
  private int m_iStackReward;
  private int m_iTotalReward;
  private bool _bUpPointAni = false;

  public UI_GambleHoleReultRewardNextHole(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginX, float marginY)
    : base(parent, alignOpt, marginX, marginY)
  {
    OriginalInfo rt = TextureMgr.AdjRect(parent, alignOpt, marginX, marginY, 0, 0);
    Init(parent, rt);

    reward = GambleMatchManager.Instance.GetRewardSkinsWithMatchID(GambleMatchManager.Instance.SelectRound.Index);

    // Overrides the base start value with the win reward count from the match's reward data.
    m_iCurrentHoleReward = reward.mWinRewardCnt;
    m_iStackReward = GambleMatchManager.Instance.StackHoleReward;
    m_iTotalReward = m_iCurrentHoleReward + m_iStackReward;

    // Animates only when the stacked reward is non-zero, since only then does the total differ
    // from the start.
    _bUpPointAni = (m_iTotalReward == m_iCurrentHoleReward) ? false : true;

    // Shows the following hole's number, one past the current hole.
    m_iPrintHoleNum = GameHistoryManager.Instance.GetCurrentHole() + 1;
    m_strPrintInfo = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2226");
  }

  /// <summary>
  /// Same 2.5-second ramp as the base, but from the start value to the total, and it does not call
  /// the base Update.
  /// </summary>
  public override void Update(int timeElapsed)
  {
    float SCALE = TextureMgr.Instance.SCALE;
    float pointAniSpeed = 2;

    progressDeltaTime += timeElapsed / 5000.0f;

    if (_bUpPointAni)
    {
      // For a start of 10 and a stack of 40 the slope is 80, so at 0.5 the count reaches 10 + 40 =
      // 50.
      float pointAniDeltaMax = pointAniSpeed * (m_iTotalReward - m_iCurrentHoleReward);
      bool isReverse = pointAniDeltaMax < 0 ? true : false;

      int addPoint = m_iCurrentHoleReward + (int)(progressDeltaTime * pointAniDeltaMax);

      // Ends once the count passes the total, or reaches it when counting down, and pins the
      // number to the total.
      if ((isReverse && (m_iTotalReward >= addPoint)) || (!isReverse && (m_iTotalReward < addPoint)))
      {
        addPoint = m_iCurrentHoleReward = m_iTotalReward;
        progressDeltaTime = 0;
        _bUpPointAni = false;
      }

      m_iPrintNum = addPoint;
    }
    else
    {
      m_iPrintNum = m_iTotalReward;
      progressDeltaTime = 0;
    }
  }

  /// <summary>
  /// Hides the base IsAni with new, so only callers holding this type see the count-up flag.
  /// </summary>
  public new bool IsAni()
  {
    return _bUpPointAni;
  }

  public override void Draw(Material mat)
  {
    base.Draw(mat);
  }
}

/// <summary>
/// One player's result bar: shortened nickname, score, hole compensation, and a running total that
/// counts from the previous hole's total to the current one.
/// </summary>
public class UI_GambleHoleReultRewardPlayer : GuiControl
{
  /// <summary>
  /// Player's result from the previous hole; null when there is none, in which case the count
  /// starts at zero.
  /// </summary>
  private HoleResultData totalholeResult;
  private HoleResultData LastTotalHoleResult;
  private int m_iPreReward;
  private int m_iCurrReward;

  private int m_iPrintNum;
  private GambleMatchSkinsRewardData reward = null;
  private string m_sPlayerShowName;

  private float progressDeltaTime;
  private bool _bUpSpAni = false;

  private TexInfo m_ImgBG;

  /// <summary>
  /// Widest the nickname may draw before it is shortened, in unscaled units.
  /// </summary>
  private const float MAX_NAMEWIDTH = 180;

  /// <summary>
  /// Looks up the player and both hole results by login id; the player and the current result must
  /// exist, since their fields are read right away.
  /// </summary>
  public UI_GambleHoleReultRewardPlayer(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginX, float marginY, string loginID)
  {
    var player = RoomManager.Instance.GetPlayerByLoginId(loginID);
    string strNick = player.m_strNick;
    // Trailing spaces are trimmed before the name is shortened to fit the scaled width.
    m_sPlayerShowName = CUtil.Instance.StringReduece("font30", strNick.TrimEnd(), MAX_NAMEWIDTH * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.85f);

    totalholeResult = GameHistoryManager.Instance.GetPreHoleResultData(loginID);
    LastTotalHoleResult = GameHistoryManager.Instance.GetHoleResultData(loginID);

    // The bar texture is picked from the current result's winner flag, and its size sets the row's
    // rect.
    string strImgName = string.Format("ios_gamble_prize_bar_{0}",LastTotalHoleResult.isGambleHoleWinner ? "win" : "lose");
    m_ImgBG = TaiManager.Instance.GetInfo(strImgName);

    OriginalInfo rt = TextureMgr.AdjRect(parent, alignOpt, marginX, marginY, m_ImgBG.Width, m_ImgBG.Height);
    Init(parent, rt);

    reward = GambleMatchManager.Instance.GetRewardSkinsWithMatchID(GambleMatchManager.Instance.SelectRound.Index);

    // Counts from the previous total to the current total; with no previous result the count
    // starts at zero.
    m_iCurrReward = LastTotalHoleResult.totalGambleCompansation;

    if (totalholeResult != null)
    {
      m_iPreReward = totalholeResult.totalGambleCompansation;
    }
    else
    {
      m_iPreReward = 0;
    }

    // Animates only if the total changed, up or down.
    _bUpSpAni = (m_iPreReward == m_iCurrReward) ? false : true;

    // Logs the hole, player and both totals, writing 0 when there is no previous result.
    Singleton<LogManager>.Instance.Log(string.Format("UI_GambleHoleReultRewardPlayer] hole : {0} / Player : {1} / pre : {2} / curr : {3}",
        GameHistoryManager.Instance.GetCurrentHole(),
        loginID, 
        totalholeResult == null ? 0 : totalholeResult.totalGambleCompansation, 
        LastTotalHoleResult.totalGambleCompansation));
  }

  /// <summary>
  /// Ramps the printed total over about 2.5 seconds: t grows by 1/5000 per millisecond and the
  /// slope is twice the change.
  /// </summary>
  public override void Update(int timeElapsed)
  {
    float SCALE = TextureMgr.Instance.SCALE;
    float pointAniSpeed = 2;

    base.Update(timeElapsed);

    progressDeltaTime += timeElapsed / 5000.0f;

    if (_bUpSpAni)
    {
      // From 100 to 160 the slope is 120, so at t = 0.5 the count is 100 + 60 = 160.
      float pointAniDeltaMax = pointAniSpeed * (m_iCurrReward - m_iPreReward);
      bool isReverse = pointAniDeltaMax < 0 ? true : false;

      int addPoint = m_iPreReward + (int)(progressDeltaTime * pointAniDeltaMax);

      // Ends one step past the target when counting up, or on reaching it when counting down, then
      // pins the number to the current total.
      if ((isReverse && (m_iCurrReward >= addPoint)) || (!isReverse && (m_iCurrReward < addPoint)))
      {
        addPoint = m_iPreReward = m_iCurrReward;
        progressDeltaTime = 0;
        _bUpSpAni = false;
      }

      m_iPrintNum = addPoint;
    }
    else
    {
      m_iPrintNum = m_iCurrReward;
      progressDeltaTime = 0;
    }
  }

  public bool IsAni()
  {
    return _bUpSpAni;
  }

  public override void Draw(Material mat) 
  {
    base.Draw(mat);

    // Winner rows use white text; other rows use the shared text colour.
    Color c = LastTotalHoleResult.isGambleHoleWinner ? Color.white : gs.gsColor.TextColor;

    TextureMgr.Instance.DrawInfo(m_ImgBG, mRect.center, new Vector2(1f,1f),Color.white,TextureMgr.AlignOPT.CENTER_MID);

    TextureMgr.Instance.DrawFont("font20",
        mRect.center.x + ValueTester.GetValue(20, -222) * SCALE,
        mRect.center.y + ValueTester.GetValue(21) * SCALE,
        m_sPlayerShowName,
        c, TextureMgr.AlignOPT.LEFT_MID, 0, 1.1f);

    // A score of zero is drawn as "E"; any other score is drawn as its number.
    TextureMgr.Instance.DrawFont("font20",
        mRect.center.x + ValueTester.GetValue(26, -20) * SCALE,
        mRect.center.y + ValueTester.GetValue(27) * SCALE,
        LastTotalHoleResult.score == 0 ? "E" : LastTotalHoleResult.score.ToString(),
        c, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);

    // The hole compensation is rounded down to a whole number before drawing.
    TextureMgr.Instance.DrawFont("font20",
        mRect.center.x + ValueTester.GetValue(28, 73) * SCALE,
        mRect.center.y + ValueTester.GetValue(29) * SCALE,
       Mathf.FloorToInt(LastTotalHoleResult.holeCompensation).ToString(),
        c, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);
    if (reward != null)
    {
    }

  }

  /// <summary>
  /// Maps each reward type to a text colour; unknown types are drawn white.
  /// </summary>
  public Color GetRewardColor(gs.GAMBLE_REWARD_TYPE type)
  {
    switch (type) 
    {
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_STAR:
        return gs.gsColor.LightYellow;
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_GP:
        return gs.gsColor.LightGreen;
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_HEART:
        return gs.gsColor.SmoothRed2;
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_CHIP:
        return gs.gsColor.DarkRed;
      default :
        return Color.white;
    }
  }

  /// <summary>
  /// Same type-to-icon mapping as the overlay's method, returning an empty name for unknown types.
  /// </summary>
  public string GetRewardTypeImg(gs.GAMBLE_REWARD_TYPE type)
  {
    switch (type)
    {
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_STAR:
        return "ios_img_main_cashmark";
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_GP:
        return "ios_img_main_gpmark";
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_HEART:
        return "ios_img_main_drink";
      case gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_CHIP:
        return "ios_img_main_mileage";
      default:
        return string.Empty;
    }
  }
}
