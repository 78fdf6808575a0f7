/// <summary>
/// One item gained from a lucky pack result: its type, value and count.
/// </summary>
public class LuckPackResultGaindData
{
	/// <summary>
	/// 結果コストタイプ
	/// </summary>
	public NetMessage.ePLUS_TYPE m_eItemType;
	
	/// <summary>
	/// 結果アイテム値
	/// </summary>
	public int m_nItemValue;
	
	/// <summary>
	/// 結果取得個数
	/// </summary>
	public int m_nItemCount;
}

/// <summary>
/// Ties a lucky pack to its shop entry, along with its drop count.
/// </summary>
public class LuckyPackData
{
	/// <summary>
	/// ショップＩＤ
	/// </summary>
	public int m_nShopID;
	
	/// <summary>
	/// ドロップカウント
	/// </summary>
	public int m_nDropConut;
}
