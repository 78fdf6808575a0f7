/*
 * Guards integers against memory edits by keeping each one in two copies under different masks and
 * reporting when they disagree. EncryptionDataInteger checks both copies on every read and write.
 * On a mismatch it calls the singleton, which sends one log to the Engine object until Reset. A
 * PlayerPrefs flag keeps a single-play hack across sessions until CheckSingleGameHacking reports
 * it and clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MemoryEncryption
{
    private static MemoryEncryption mInstance;

	public static int ENCRYPTION_ARRAY_MIN_SIZE = 3;
	public static int ENCRYPTION_ARRAY_MAX_SIZE = 4;


    public static MemoryEncryption Instance
    {
        get
        {
            if(mInstance == null)
                mInstance = new MemoryEncryption();
            return mInstance; 
        }
    }
	 

	private bool m_bSend;
  
    string SINGLE_HACKING_KEY = "SINGLE_GAME_MEMORY_HACKING_";

	public bool SingleGameHackingFlag
    {
        get {
            return !(0 == PlayerPrefs.GetInt(SINGLE_HACKING_KEY));
        }
        set {
            int value1 = (value) ? 1 : 0;
            PlayerPrefs.SetInt(SINGLE_HACKING_KEY, value1);
            PlayerPrefs.Save();
        }
    }

    public void SendHackMsg()
	{
        Debug.LogError("SendHackMsg!!");

        // 메모리 해킹이 발생되었을때 해킹에 대한 로그 정보 전송
        if (!m_bSend)
        {
            // The flag is set before the lookup, so even a failed search for Engine blocks later
            // reports until Reset.
            m_bSend = true;

            GameObject obj = GameObject.Find("Engine");
            if (null == obj)
            {
                Debug.Log("GameObject.Find(\"Engine\") null");
                return;
            }
            obj.SendMessage("SendHackingLog");
        }
    }

    /// <summary>
    /// 1인 플레이전 로딩 될 때 1인플레이 해킹 여부 확인
    /// </summary>
    public void CheckSingleGameHacking()
	{
        if (SingleGameHackingFlag)
        {
            SingleGameHackingFlag = false;
            // Marks the report as sent so that a later detection in this session sends no second
            // log.
            m_bSend = true;
            GameObject obj = GameObject.Find("Engine");
            if (null == obj)
            {
                Debug.Log("GameObject.Find(\"Engine\") null");
                return;
            }

            obj.SendMessage("SendHackingLogResultPage");
        }
    }

    /// <summary>
    /// 해킹 전송 상태와 1인 플레이 해킹 플래그 초기화.
    /// </summary>
    public void Reset()
    {
        m_bSend = false;
        SingleGameHackingFlag = false;
    }
}

public class EncryptionDataInteger
{
	List<int> m_secretDataList;
	int m_idx;
	int m_size;
    int m_encData;

    bool m_b_init;

	public EncryptionDataInteger(int data) 
	{
        // Unity's integer Random.Range excludes its maximum, so with bounds 3 and 4 the size is
        // always 3.
        m_size = Random.Range(MemoryEncryption.ENCRYPTION_ARRAY_MIN_SIZE, MemoryEncryption.ENCRYPTION_ARRAY_MAX_SIZE);
		m_secretDataList = new List<int>();
		for (int i = 0; i < m_size; i++) 
		{
			m_secretDataList.Add(0);
		}
		m_idx = 0;
		SetData(data);

        // Set last so that the checks inside the first SetData are skipped while the list still
        // holds zeros.
        m_b_init = true;
	}
	
	public int GetData() 
	{
        CheckMemoryHack();
        return GetDecryptionData(m_encData);
	}
	
	public void SetData(int data) 
	{
        CheckMemoryHack();

		int tmpID = Random.Range(0, m_size);
		// With size 3, tmpID is 0, 1 or 2. A 0 keeps the previous slot, otherwise the slot is
		// tmpID - 1, so the index stays 0 or 1.
		m_idx = tmpID == 0 ? m_idx : tmpID - 1;
		m_secretDataList[m_idx] = GetEncryptionData (data, true);
        m_encData = GetEncryptionData(data);
	}

	int GetEncryptionData(int data, bool isSecretData = false)
	{
        if (isSecretData)
            return data ^ int.MinValue;

        return data ^ int.MaxValue;
	}

	int GetDecryptionData(int data, bool isSecretData = false)
	{
		return GetEncryptionData(data, isSecretData);
	}

    void CheckMemoryHack()
    {
        if(m_b_init == false)
            return;
        
        if(GetDecryptionData(m_secretDataList[m_idx], true) != GetDecryptionData(m_encData))
        {
            MemoryEncryption.Instance.SendHackMsg();
        }
    }

}
