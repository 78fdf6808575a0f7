using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The step at which the trial check is asked (the request's experienceType): the trial button
/// of a tournament's info, entering the play shop, and starting the round.
/// </summary>
public enum ItemExperienceProgress
{
	EXPERIENCE_SELECT_BTN = 0,
	ENTER_SHOP = 1,
	PLAY = 2,
}

/// <summary>
/// Item trials: the trial gear of each tournament (GAMEDATA/ItemExperienceScript) and whether the
/// server allowed the player a trial for the round being started.
/// </summary>
public class ItemExperienceManager : Singleton<ItemExperienceManager>
{
	private Dictionary<int, ItemExperience> m_dicItemExperience = new Dictionary<int, ItemExperience>();

	public bool mIsItemExperience = false;
	public int mTournamentId = 0;
	public ItemExperience mCurItemExperience = null;

	public ItemExperienceManager()
	{
		Parse("GAMEDATA/ItemExperienceScript");
	}

	public void Parse(string strFile)
	{
		XMLDoc doc = new XMLDoc(strFile);
		if (doc.FileNotFount)
			return;

		foreach (XmlNode xn in doc.SelectNodes("/db/ItemExperience_Set/ItemExperience_Info"))
		{
			ItemExperience data = new ItemExperience();
			if (data.Parse(xn as XmlElement))
				m_dicItemExperience[data.mTournamentIndex] = data;
		}
	}

	public ItemExperience GetItemExperienceById(int tournamentId)
	{
		ItemExperience data;
		return m_dicItemExperience.TryGetValue(tournamentId, out data) ? data : null;
	}

	public void SetIsItemExperience(bool isItemExperience, int tournamentId)
	{
		mIsItemExperience = isItemExperience;
		mTournamentId = tournamentId;
	}

	/// <summary>
	/// Starts the trial: the tournament's trial gear is kept for its round (RoomManager.MakeSingleRoom) and its play
	/// shop opens.
	/// </summary>
	public void OpenItemExperience(ItemExperience data, bool bRetry)
	{
		mCurItemExperience = data;
		Singleton<PlayShopMgr>.Instance.OpenPlayShop2(data.mTournamentIndex);
	}

	public void CloseItemExperience(bool bKeep)
	{
		mCurItemExperience = null;
		if (!bKeep)
			mIsItemExperience = false;
	}
}
