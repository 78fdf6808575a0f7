using UnityEngine;

/// <summary>
/// Character creation data: the playable characters in the order the server numbers them, the
/// look being made or shown (face, hair, skin) and each character's skin colours and positions.
/// </summary>
public class CreateChar2Mgr : Singleton<CreateChar2Mgr>
{
	/// <summary>
	/// The characters as the server numbers them (CHAR_INFO_.charType): dense, while gs.CHAR_TYPE
	/// skips 4.
	/// </summary>
	public enum eArrayChar
	{
		CHAR_TYPE_BERT,
		CHAR_TYPE_SOHEE,
		CHAR_TYPE_PATRICK,
		CHAR_TYPE_ALTHEA,
		CHAR_TYPE_EVE,
		CHAR_TYPE_DAVID,
		CHAR_TYPE_CHLOE,
		CHAR_TYPE_MAX,
	}

	private static readonly gs.CHAR_TYPE[] ARRAYCHARTYPE = { gs.CHAR_TYPE.CHAR_TYPE_BERT, gs.CHAR_TYPE.CHAR_TYPE_SOHEE, gs.CHAR_TYPE.CHAR_TYPE_PATRICK,
		gs.CHAR_TYPE.CHAR_TYPE_ALTHEA, gs.CHAR_TYPE.CHAR_TYPE_EVE, gs.CHAR_TYPE.CHAR_TYPE_DAVID, gs.CHAR_TYPE.CHAR_TYPE_CHLOE };

	/// <summary>
	/// The look of a character: face mesh, hair mesh and colour, skin colour (1-based indices).
	/// </summary>
	public class CreateCharData
	{
		public int faceIdx = 1;
		public int hairIdx = 1;
		public int hairColorIdx = 1;
		public int skinIdx = 1;
	}

	/// <summary>
	/// One character's skin colour sets and where its model stands in the shop and the lobby.
	/// </summary>
	public class CreateCharInfo
	{
		public Vector3 ShopPos = Vector3.zero;
		public Vector3 LobbyPos = Vector3.zero;
		public Color[] skinColor = new Color[gs.CConst.MAX_CREATE_CHAR_SKINCOLOR];
		public Color[] skinSpec = new Color[gs.CConst.MAX_CREATE_CHAR_SKINCOLOR];
		public float[] skinShininess = new float[gs.CConst.MAX_CREATE_CHAR_SKINCOLOR];
		public Color[] skinEmisive = new Color[gs.CConst.MAX_CREATE_CHAR_SKINCOLOR];

		public CreateCharInfo()
		{
			for (int i = 0; i < skinColor.Length; i++)
				skinColor[i] = Color.white;
		}
	}

	public CreateCharData createCharData = new CreateCharData();
	public CreateCharInfo mCurCreateChar;
	private CreateCharInfo[] m_CharInfos = new CreateCharInfo[(int)eArrayChar.CHAR_TYPE_MAX];
	private int m_nCharIdx = 0;

	public CreateChar2Mgr()
	{
		for (int i = 0; i < m_CharInfos.Length; i++)
			m_CharInfos[i] = new CreateCharInfo();
		mCurCreateChar = m_CharInfos[0];
	}

	/// <summary>
	/// The model number (gs.CHAR_TYPE) of the character the server numbers idx.
	/// </summary>
	public int GetCharacterTypeFromArray(int idx)
	{
		if (idx < 0 || idx >= ARRAYCHARTYPE.Length)
			idx = 0;
		return (int)ARRAYCHARTYPE[idx];
	}

	/// <summary>
	/// Selects the character the server numbers idx; the look is the player's own.
	/// </summary>
	public void SetCharidx(int idx)
	{
		m_nCharIdx = (idx < 0 || idx >= m_CharInfos.Length) ? 0 : idx;
		mCurCreateChar = m_CharInfos[m_nCharIdx];

		NetMessage.CHAR_INFO_ myInfo = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
		createCharData.faceIdx = myInfo.faceType;
		createCharData.skinIdx = myInfo.faceSkin;
		createCharData.hairIdx = myInfo.hairType;
		createCharData.hairColorIdx = myInfo.hairSkin;
	}

	public Vector3 GetCharacterLobbyPos(gs.CHAR_TYPE chartype)
	{
		for (int i = 0; i < ARRAYCHARTYPE.Length; i++)
		{
			if (ARRAYCHARTYPE[i] == chartype)
				return m_CharInfos[i].LobbyPos;
		}
		return Vector3.zero;
	}
}
