
/// <summary>
/// Per-round state of one player in a match.
/// </summary>
public class GamePlayer
{
    public byte m_bySlotIndex;          // 확정
    public byte m_byRoomHost;           // 확정
    public sbyte m_sbTeam;              // 확정

    // 주야장천 갱신
    public byte m_byGauge;              // 1/100 value(float)

    public int n_iAccumulateHolePlayTime;  //일정시간 미진행시 강퇴처리용

    public bool m_bLevelUp;
    // Hole 상태정보 갱신
    public bool m_bHoleover;            // 확정
    public bool m_bGameover;            // 확정
    public bool m_bCutOff;				// 9개 끊음 여부
    public bool m_bShotOver;            // for Video
    public bool m_bFirstHoleOut;

    public byte m_byTotalShotCount;     // 확정
    public sbyte m_sbTotalPar;          // 확정
    public sbyte m_sbCurrentHolePar;
    
    /// <summary>
    /// Holds 18 holes; received data may be 27 long with junk past the played holes.
    /// </summary>
    public sbyte[] m_sbShotCount = new sbyte[18];      // 홀이 경기가 끝나느냐에 따라 sbyte[18] 이나 쓰레기값을 가지는 sbyte[27] 형식을 보낸다.
                                        //       0  -2  -1
    public sbyte[] m_sbMatchWin = new sbyte[18];

    public byte m_byCurrentHoleShotCnt;    // 확정
    public byte m_byCurrentHoleShotTryCnt; // 확정
    
    /// <summary>
    /// 0 marks no place; 1 and up is the position.
    /// </summary>
    public byte m_byRank;                   // 등수   //0이면 CE. 순위권밖 0아님. 1이상이면 등수
    public int m_iPreHoleInitRank;
    public int m_iPreHoleEndRank;

    public short m_shGetCrue;               // 누적 AllCrue=>게임종료 시점의 Crue 획득량
    public short m_shGetCrueHole;           // 홀 : 일반경기와 연습경기의 상금계산 분류를 위해 추가
    public short m_shGetCrueTurn;           // 턴 : 그룹명경기에서 그 조내에서만 크루를 배정하는 것에 맞춰 추가

    public int m_iSkinsTotalPrize;
    public int m_iScrachPrize;

    public int m_iFinalCrueGame;        // FINALCRUE 
    public int m_iFinalCrueSkins;
    public int m_iFinalCrueEvent;
    public int m_iFinalCrueDash;
    public int m_iFinalCrueTotal;            // MYCRUE

    public int m_iEXP;                 
    public int m_iEXPGet;                 
    public int m_iEXPMax;                 

    public byte m_byGetShotResult;    // -1(Error), 0(Fail), 1(Success)
    public int m_iResultMoney;
    public byte m_byGameResult;

    public UnityEngine.Vector3 m_kInitPos;  //원래 Pos
    public UnityEngine.Vector3 m_kDestPos;  //다음 Pos

    public bool m_bAwardTableclimb;

    // [skill exp]
    public int m_iPhysicalstrength;           //적정 상승치. 육체스킬 경험치
    public int m_iTotalphysicalstrength;      //육체스킬 경험치의 합친 누적치
    public int m_iSpiritualStrength;          //정신스킬 경험치
    public int m_iTotalspiritualStrength;     //정신스킬 경험치의 합친 누적치

    // [PvP]
    public int m_iWinNum;
    public int m_iLoseNum;

    //연습경기의 게임한계를 맞춰주기 위해 핸디캡의 표시가 좀 다른 점 때문에 정수 -> 실수형 표시 때문에 float 형으로 추가
    private float m_fHandicap;
    private float m_fHandicapCalc;
    private float m_fHandicapShot;
    private float m_fAvgScore;
    private int m_iCourseRecord;
    private float m_fAvgCourseScore;
    private float m_fRecentHandicap;
    private bool m_bObserverPlayer = false;  // 관전자인가?
    private int m_iHostKickOutTime = 0; // 강퇴카운트다운.

    private int m_iGolfBallItemId;

    public int[] m_iSkinsPrize = new int[18];

    /// <summary>
    /// Ordered like eABILITY_TYPE in NetMyPlayer's ability totals.
    /// </summary>
    public int[] m_iAbility = new int[4];   // 0 - Speed, 1 - Accuracy, 2 - Spin, 3 - Impact

    public GamePlayer()
    {
    }
}
