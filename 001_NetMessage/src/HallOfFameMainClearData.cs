/// <summary>
/// Holds one hall-of-fame entry: a fame type, its key and clear value.
/// </summary>
public class HallOfFameMainClearData
{
	public NetMessage.eHOLE_OF_FAME m_eFameType;

	public string m_strFameTypeKey;

	public int m_nClearValue;
}
