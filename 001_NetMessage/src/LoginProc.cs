/*
 * Loads login progress entries from an XML table and passes progress messages on to a login UI
 * control. LoginProcManager.Parse turns each login_set node into a LoginProcData and stores it
 * under its login index. GetLoginProcMessage and IsLoginStrAni then look entries up by that index.
 * InitControl must be given the UI_LoginProc control before AddMessage can do anything, and
 * AddMessage raises _bMoveAni for whatever reads it. InviteLogIn holds invitation login data, and
 * ResetChannelMoveInfo clears it together with the channel-move flags.
 */
using UnityEngine;
using System.Net.Sockets;
using System;
using System.Xml;
using System.Collections.Generic;

using gs;

#region LoginSampleMessage
public class LoginProcData
{
	public string		_strProcIndex;
	public bool			_bProcAni;
	public string		_strProc;
	
	public LoginProcData()
	{}

	/// <summary>
	/// Reads the three attributes from an element node and always returns true. A node that is not
	/// an element leaves xe null. GetAttribute returns an empty string for a missing attribute, so
	/// a missing or non-boolean login_ani makes Convert.ToBoolean throw FormatException.
	/// </summary>
	public bool Parse(System.Xml.XmlNode xn)
	{
		System.Xml.XmlElement xe = xn as System.Xml.XmlElement;
		_strProcIndex	= xe.GetAttribute("login_index");
		_bProcAni		= Convert.ToBoolean(xe.GetAttribute ( "login_ani" ));
		_strProc 		= xe.GetAttribute("localtext_key");

		return true;
	}
}
#endregion

public class InviteLogIn
{
	public bool m_bJump;
	public bool m_bAccept;
	public string m_tInvitor;
	public sbyte	m_byChannelIndex;
	public string	m_strDNS;
	public ushort	m_shPort;
	public ushort	m_shRoomIndex;
	public int m_nTournamentIndex;
	public bool m_bGallery;
	public bool m_bRequireRoom;
	public bool m_bPVPJump;
	public bool m_bQuickEnter;
}

public class LoginProcManager : Singleton<LoginProcManager>
{
	private bool	_bFirstLogin;
	private bool	_bReconnect;
	
	#region LoginProcData
	protected Dictionary<string, LoginProcData>	_dicLoginDatas = new Dictionary<string, LoginProcData>();
	#endregion

	protected GuiControl	_mSuperControl;
	
	public bool				_bMoveAni;

	public bool	FirstLogin
	{
		get
		{
			return _bFirstLogin;
		}
		set
		{
			_bFirstLogin	=	value;
		}
	}
	
	public bool Reconnect
	{
		get
		{
			return _bReconnect;
		}
		set
		{
			_bReconnect	=	value;
		}
	}

	public InviteLogIn m_sInviteLogin;
	
	public LoginProcManager()
	{}
	
	/// <summary>
	/// Adds to whatever earlier calls loaded. When a login_index repeats, the first entry parsed is
	/// kept and later ones are skipped.
	/// </summary>
	public void Parse(string strFile)
	{
		XMLDoc xmlDoc = new XMLDoc(strFile, false);
		XmlNodeList xnl;

		#region LoginSample
		xnl = xmlDoc.SelectNodes("/db/login_notice/login_set");
		foreach (XmlNode xn in xnl)
		{
			LoginProcData messageData		= new LoginProcData();
			
			if (messageData.Parse(xn))
				if (!_dicLoginDatas.ContainsKey(messageData._strProcIndex))
					_dicLoginDatas.Add(messageData._strProcIndex, messageData);
		}
		#endregion
	}

	/// <summary>
	/// Needs a UI_LoginProc to have been passed to InitControl. With no control set, it returns
	/// without adding anything or setting _bMoveAni.
	/// </summary>
	public void AddMessage(string strIndex)
	{
		if ( _mSuperControl == null )
			return;
		
		( _mSuperControl as UI_LoginProc )._scrollControl.AddMessage( strIndex );
		MoveNextMessage();
	}

	/// <summary>
	/// Any previous control is destroyed with Destroy(false) before the new one is stored, so only
	/// one control is held at a time.
	/// </summary>
	public void InitControl(GuiControl control)
	{
		if (_mSuperControl != null) {
			_mSuperControl.Destroy (false);
			_mSuperControl			= null;
		}
		_mSuperControl			= control;
	}

	public void Destory()
	{
		if ( _mSuperControl != null )
			_mSuperControl.DestroyCtrl (true);
	}
	
	/// <summary>
	/// Returns the localtext_key attribute for the index, or an empty string for an unknown index
	/// instead of throwing.
	/// </summary>
	public string GetLoginProcMessage(string strIndex)
	{
		if (!_dicLoginDatas.ContainsKey(strIndex))
			return string.Empty;
		
		return _dicLoginDatas[strIndex]._strProc;
	}
	
	/// <summary>
	/// An unknown index counts as not animated.
	/// </summary>
	public bool IsLoginStrAni(string strIndex)
	{
		if (!_dicLoginDatas.ContainsKey(strIndex))
			return false;
		
		if (_dicLoginDatas[strIndex]._bProcAni)
			return true;
		
		return false;
	}

	private void MoveNextMessage()
	{
		_bMoveAni				= true;
	}

	/// <summary>
	/// Clears the pending invitation and the ChannelMove flag on the tournament, gamble match and
	/// grand championship managers.
	/// </summary>
	public void ResetChannelMoveInfo()
	{
		m_sInviteLogin = null;
		Singleton<PVPTournamentMgr>.Instance.ChannelMove		= false;
		Singleton<GambleMatchManager>.Instance.ChannelMove	= false;
		Singleton<GrandChampionShipManager>.Instance.ChannelMove	= false;
	}
}
