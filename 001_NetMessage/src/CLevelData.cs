using UnityEngine;


public class LevelInfoSt
{
    public int		needExp = 0;
	public int		abtPoint = 0;
	public int		skillPoint = 0;
	public int		maxCoinCount = 0;

	public int		stat_p = 0;
	public int		stat_i = 0;
	public int		stat_c = 0;
	public int		stat_s = 0;

	public int		drink = 0;

	public int		star = 0;
	public int		popuplevel = 0;
}

// 레벨 승급 시 언락될 사항들의 정보 리스트
public class LevelUpUnLockInfoSt {
	public int level = 0;
	public string strBenefitType;
	public string strBenefitText;
}

/// <summary>
/// A queued level-up, with a flag saying whether a reward is granted with it.
/// </summary>
public class LevelUpQueData
{
	public int Level = 0;
	public bool AddReward = false;

	public LevelUpQueData( int level, bool addReward )
	{
		Level = level;
		AddReward = addReward;
	}
}
