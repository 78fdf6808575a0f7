public class WorldCareerAIPlayer
{
    public string m_strName;
    public string m_strCountry;

    public WorldCareerAIPlayer(string Name, string Country)
    {
        m_strName = Name;
        m_strCountry = Country;
    }

    /// <summary>
    /// NetAIPlayer 데이터를 초기화 해준다.
    /// </summary>
    /// <param name="pNetAIPlayer"></param>
    public void SetAIPlayer(NetAIPlayer pNetAIPlayer)
    {
        // A null target is ignored. Otherwise the stored name and country overwrite the nick and
        // national code.
        if (null == pNetAIPlayer)
            return;

        // 국가 , 이름 입력
        pNetAIPlayer.m_strNick = m_strName;
        pNetAIPlayer.m_strNatinalCode = m_strCountry;

    }
}
