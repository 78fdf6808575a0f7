using System;

/// <summary>
/// 残り少ないパッケージ情報
/// </summary>
public class LimitPackgeRemainData
{
	/// <summary>
	/// ショップＩＤ
	/// </summary>
	public int m_nShopID = 0;
	
	/// <summary>
	/// プレイヤー限定パッケージの残り個数
	/// </summary>
	public int m_nPlayerPackageRemainCount = 0;
	
	/// <summary>
	/// 全体限定パッケージの残り個数
	/// </summary>
	public int m_nTotalPackageRemainCount = 0;
}

/// <summary>
/// パッケージ拡張データ
/// </summary>
public class PackageExpansionData
{
	public int m_nShopID;
	public int m_nLimitID;
	public int m_nPlayerPackageMaxRemainCount;
	public int m_nTotalPackageMaxRemainCount;
	/// <summary>
	/// Chooses whether a countdown is shown for this package.
	/// </summary>
	public bool m_bTimeCount;
	public bool m_bLuckyPack;
	/// <summary>
	/// These two bound the sale window.
	/// </summary>
	public DateTime mStartTime;
	public DateTime mEndTime;

	/// <summary>
    /// 課金サービスタイプ
	/// </summary>
	public NetMessage.eBILLING_SERVICE_TYPE m_eBllingType;
	
	/// <summary>
	/// 商品の通貨タイプ
	/// </summary>
	public gs.eMoneyType m_eMoneyType;
	
	/// <summary>
	/// 限定商品出現レベル
	/// </summary>
	public byte m_btSellLevel;
	
	/// <summary>
	/// 購入履歴保持時間
	/// </summary>
	public int m_RenewBuyLogHour;
	
	/// <summary>
	/// 商品表示場所
	/// </summary>
	public eShopPosition m_eShopPosition = eShopPosition.SHOP;
	
	/// <summary>
	/// 名前テキストキー
	/// </summary>
	public string m_strNameKey = string.Empty;
	
	/// <summary>
	/// 名前つきテキストキー
	/// </summary>
	public string m_strNameCaptionKey = string.Empty;
	
	/// <summary>
	/// 紹介範囲最小
	/// </summary>
	public int m_nMinLevel = 1;
	
	/// <summary>
	/// 紹介範囲最大
	/// </summary>
	public int m_nMaxLevel = 100;
}
