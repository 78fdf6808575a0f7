/*
 * Static access to a tuning table held on one component. MakeValueTester adds the component to the
 * object named Engine, and Start makes it the shared instance and fills 128 index slots with zero.
 * The static getters read that list by index or read a string-keyed dictionary filled by AddValue.
 * Until an instance has run Start, every getter returns 0 and AddValue does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ValueTester : MonoBehaviour
{
    public List<int> m_lstValueInt = new List<int>(128);//모든 GAME사용하도록 128개 지정
    public Dictionary<string, int> m_dicValueInt = new Dictionary<string, int>();

    void Start()
    {
        ms_Instance = this;

        // The constructor's 128 is only capacity, so these appends are what make indexes 0 to 127
        // readable.
        for (int i = 0; 128 > i; i++)
        {
            m_lstValueInt.Add(0);
        }
    }
    void Update()
    {
    }
    //------------------------------------------------------------------------------
	private static ValueTester ms_Instance = null;

	private static bool IsInstance()
	{
		return (null != ms_Instance);
	}
	public static void AddValue(string strKey, int iValue)
	{
		if (!IsInstance())
			return;

		// Keys are write-once: a second AddValue with the same key logs an error and keeps the
		// first value.
		if(ms_Instance.m_dicValueInt.ContainsKey(strKey))
		{
            Debug.LogError("VlaueTester SameKey[" + strKey + "]");
            return;
        }
		ms_Instance.m_dicValueInt.Add(strKey, iValue);
    }
	public static int GetValue(string strKey)
    {
		if (!IsInstance())
            return 0;

        if (!ms_Instance.m_dicValueInt.ContainsKey(strKey))
        {
            Debug.LogError("VlaueTester doesn't have[" + strKey + "]");
            return 0;
        }
		return ms_Instance.m_dicValueInt[strKey];
    }
	public static int GetValue(int iIndex)
    {
		if (!IsInstance())
            return 0;

        if (ms_Instance.m_lstValueInt.Count <= iIndex)
        {
            Debug.LogError("VlaueTester doesn't have Index[" + iIndex + "]");
            return 0;
        }
		return ms_Instance.m_lstValueInt[iIndex];
    }

	/// <summary>
	/// The base value plus the tester's adjustment at the index; without a tester just the base.
	/// </summary>
	public static int GetValue(int iIndex, int iBase)
	{
		// With slot 3 still zero, GetValue(3, 100) returns 100; once slot 3 holds 5, it returns
		// 105.
		return iBase + GetValue(iIndex);
	}

	//--------------------
	public static void MakeValueTester()
	{
		GameObject go = GameObject.Find("Engine");
		if (null == go)
			return;

		Component com = go.GetComponent<ValueTester>();
		if (null == com)
		{
			go.AddComponent<ValueTester>();
		}
	}
	//------------------------------------------------------------------------------
}
