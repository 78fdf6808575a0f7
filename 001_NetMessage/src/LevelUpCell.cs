/// <summary>
/// One reward of a level package's list (LevelUpScrollController): the level it opens at and what it
/// gives, its state (to reach, to take, taken), and its button, which asks for it once the player's
/// level has reached it (GAME_REQ_LEVEL_REWARD_GAIN); the answer refreshes the package.
/// </summary>
public class LevelUpCell : DailyCellBase
{
	public UIText m_LevelText;
	public RewardItem m_RewardItem;

	private LevelPackageItem m_Item;

	public override void SetData(params object[] data)
	{
		m_Item = data[0] as LevelPackageItem;
		m_LevelText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2406"), m_Item.Level);
		m_RewardItem.SetUI(m_Item.RewardType, m_Item.RewardValue, m_Item.RewardCount);
		base.SetData(data);
	}

	public override eRecvRewardState GetCurrentState()
	{
		return Singleton<LevelPackageMgr>.Instance.GetRecvRewardState(m_Item);
	}

	public void OnReward()
	{
		if (GetCurrentState() != eRecvRewardState.Complete)
			return;
		Singleton<CNetwork>.Instance.GAME_REQ_LEVEL_REWARD_GAIN(m_Item.PackageIndex, m_Item.GiveType, m_Item.ListIndex);
	}
}
