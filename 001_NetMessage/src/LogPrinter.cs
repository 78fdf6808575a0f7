using UnityEngine;

using System.Security.Cryptography;

public class LogPrinter : MonoBehaviour
{
	public static bool m_bShow = false;
	private Vector2 scrollViewVector = Vector2.zero;

	// Use this for initialization
	void Start () 
	{
	}

	/// <summary>
	/// Toggles the flag; the overload below sets it directly.
	/// </summary>
	public static void Show()
	{
		m_bShow = !m_bShow;
	}
	public static void Show(bool bShow)
	{
		m_bShow = bShow;
	}

	// Update is called once per frame
	void Update () 
	{
	}

	void Awake () 
	{
        // Keeps this object alive across scene loads.
        DontDestroyOnLoad(this);
	}
	void OnApplicationQuit () 
	{
  	}
}
