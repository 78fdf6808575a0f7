/*
 * Keeps reward id lists per code string. SetRewardList rebuilds the entry for one code from a text
 * of flat JSON objects, filing each id under its sender or receiver type byte. GetRList reads one
 * type's ids back. Each SetRewardList call first discards whatever was stored for that code.
 */
using System.Collections.Generic;

public class DicRewardIdLists : Dictionary<string, RewardIdLists>
{
	public DicRewardIdLists () : base()
	{

	}

	public void ClearList (string eCode)
	{
		Singleton<LogManager>.Instance.LogUnity("ClearList >> eCode : " + eCode);

		if(this.ContainsKey(eCode))
		{
			this.Remove(eCode);
		}

		// Always leaves a fresh empty RewardIdLists under eCode, so callers can index this[eCode]
		// right afterwards.
		this.Add(eCode, new RewardIdLists());
	}

	public void SetRewardList(string eCode, string rewardData)
	{
		Singleton<LogManager>.Instance.LogUnity("SetRewardList >> eCode : " + eCode);

		this.ClearList(eCode);	//여기서 id list 가 클리어 된다.

		if(rewardData == null || rewardData.Length == 0)
		{
			return;
		}

		int idx = 0;

		while(true)
		{
			if(idx >= rewardData.Length)
			{
				break;
			}

			// Each object runs from a '{' to the next '}', so only objects without inner braces
			// parse whole; the next search resumes at that closing brace.
			int idxA = rewardData.IndexOf('{', idx);

			if(idxA == -1)
			{
				break;
			}

			int idxB = rewardData.IndexOf('}', idxA);

			if(idxB == -1)
			{
				break;
			}

			idx = idxB;

			string strReward = rewardData.Substring(idxA, idxB-idxA+1);

			JSONObject json = new JSONObject(strReward);

			string typeString;
			string idString;

			if(json.HasField("type"))
			{
				typeString = json.GetField("type").str;
			}
			else
			{
				// An object without a type or id ends the scan, and ids added from earlier objects
				// stay.
				break;
			}

			if(json.HasField("id"))
			{
				idString = json.GetField("id").str;
			}
			else
			{
				break;
			}
			byte bType;
			// Any type text other than SpiderPlugin.STR_SENDER is filed as receiver.
			bType =  typeString.Equals(SpiderPlugin.STR_SENDER) ? SpiderPlugin.BYTE_SENDER : SpiderPlugin.BYTE_RECEIVER;
							

			//reward 를 type에 따라 분류한다.
			this [eCode].AddId(bType, idString);
			

			Singleton<LogManager>.Instance.LogUnity("<type, id> : <" + typeString + ", " + idString + ">");
		}
	}

	public List<string> GetRList (string eCode, byte type)
	{
		Singleton<LogManager>.Instance.LogUnity("GetRList >> eCode : " + eCode);
		Singleton<LogManager>.Instance.LogUnity("GetRList >> type : " + type);

		// An unknown code returns null rather than an empty list, after logging every stored code
		// and id.
		if(!this.ContainsKey(eCode))
		{
			Singleton<LogManager>.Instance.LogUnity("GetRList >> !ContainsKey(" + eCode +")");

			foreach(KeyValuePair<string, RewardIdLists> pair in this)
			{
				Singleton<LogManager>.Instance.LogUnity("pair.key : " + pair.Key);
				Singleton<LogManager>.Instance.LogUnity("pair.value Count: " + pair.Value.Count);

				foreach (KeyValuePair<byte, List<string>> pair2 in pair.Value)
				{
						Singleton<LogManager>.Instance.LogUnity("pair2 Value Count: " + pair2.Value.Count);

						foreach(string str in pair2.Value)
						{
							Singleton<LogManager>.Instance.LogUnity("str: " + str);
						}
				}



			}

			return null;
		}
		else
		{
			Singleton<LogManager>.Instance.LogUnity("GetRList >> ContainsKey(" + eCode +")");

			return this[eCode].GetIds(type);
		}
	}
}
