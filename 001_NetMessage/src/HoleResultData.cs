/// <summary>
/// One player's row of a hole result: the score on the hole and the totals after it.
/// </summary>
public class HoleResultData
{
    public string loginId = string.Empty;
    public byte holeResult;         // 홀 순위 (1부터)
    public short score;             // 파 기준 스코어
    public byte shot;               // 타수
    public int shTotalScore;        // 누적 스코어
    public float totalCompensation; // 누적 게임포인트
    public float holeCompensation;  // 이 홀의 게임포인트
    public int totalGambleCompansation;
    public bool isGambleHoleWinner;
    public int rankChange;
    public byte byIsHoleIn;
    public int isAiPlay;
    public int team;

    public HoleResultData Clone()
    {
        return (HoleResultData)MemberwiseClone();
    }
}
