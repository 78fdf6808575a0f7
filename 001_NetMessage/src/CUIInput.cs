/*
 * Drives timed UI effects by key. Constructing a UIActionBase subclass registers it with the
 * UIActionMgr singleton, and the manager's Update advances every action each frame. Callers read
 * an action's current text with GetResultString. UITextProgress reveals its message one character
 * at a time, skipping four-character macro tokens whole, and ActionSkip makes it show the rest at
 * once.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIActionMgr : Singleton<UIActionMgr>
{
	private Dictionary<string, UIActionBase>	_dicAction = new Dictionary<string, UIActionBase>();

	// 추가
	public void AddAction( string key, UIActionBase action )
	{
		// A repeated key replaces the earlier action, which then gets no more updates.
		if ( _dicAction.ContainsKey( key ) == true )
			DeleteAction( key );

		_dicAction.Add( key, action );
	}

	public void Update( float fDeltaTime )
	{
		// Creating an action while this loop runs adds to the dictionary, and the enumerator then
		// throws InvalidOperationException.
		Dictionary<string, UIActionBase>.Enumerator iter = _dicAction.GetEnumerator();

		while( iter.MoveNext() == true )
		{
			iter.Current.Value.Update( fDeltaTime );
		}
	}

	public string GetResultString( string key )
	{
		if ( _dicAction.ContainsKey( key ) == true )
			return	_dicAction[key].GetResultString();

		Debug.LogError( "Not Find Action Key : " + key );
		return	string.Empty;
	}

	// 삭제
	public void DeleteAction( string key )
	{
		if ( _dicAction.ContainsKey( key ) == false )
			return;

		_dicAction.Remove( key );
	}

	public void DeleteAllAction()
	{
		if ( _dicAction.Count <= 0 )
			return;

		_dicAction.Clear();
	}

	public void ActionSkip( string key )
	{
		// Indexes directly, so an unregistered key throws KeyNotFoundException.
		_dicAction[key].ActionSkip = true;
	}
}
public class UIActionBase
{
	protected float		_curtime;
	protected bool		_actionSkip = false;

	public UIActionBase( string key )
	{
		Singleton<UIActionMgr>.Instance.AddAction( key, this );
	}

	public bool ActionSkip { set { _actionSkip = value; } }

	public virtual void Update( float deltaTime )
	{
		// Time is kept in milliseconds.
		_curtime += deltaTime * 1000.0f;
	}

	public virtual string GetResultString()
	{
		return	string.Empty;
	}
}

public class	UITextProgress	: UIActionBase
{
	float	_speed;
	string	_totalMsg = string.Empty;

	int		_curIndex = 0;
	int		_macroIndex = -1;
	string	_resultString;

	bool	_isEnd = false;

	public UITextProgress( string key, string msg, int speed ) : base( key )
	{
		_totalMsg	= msg;
		_speed		= speed;
	}

	public bool IsEnd { get { return _isEnd; } }

	public override void Update (float deltaTime)
	{
		base.Update (deltaTime);

		if ( _isEnd == true )
			return;

		if ( _actionSkip == true )
			_curIndex = _totalMsg.Length;

		// With speed 50 and 20 ms frames, _curtime reaches 60 on the third frame. One character is
		// added and the timer resets to 0, dropping the extra 10 ms.
		if ( _curtime > _speed )
		{
			_curtime = 0.0f;
			_curIndex ++;
		}

		if ( _curIndex >= _totalMsg.Length )
		{
			_curIndex = _totalMsg.Length;
			_isEnd = true;
		}

		if ( _isEnd == false )
		{
			// A '#' that starts four characters accepted by IsMacro is skipped in one step, so a
			// partial token never shows.
			if ( _totalMsg[_curIndex].Equals( '#' ) == true && _curIndex + 4 <= _totalMsg.Length )
			{
				string str = _totalMsg.Substring( _curIndex, 4 ); 

				if ( CUtil.Instance.IsMacro( str ) == true )
					_curIndex += 4;
			}
		}
	
		_resultString = _totalMsg.Substring( 0, _curIndex );
	}

	public override string GetResultString ()
	{
		return _resultString;
	}
}

public class UIEvent
{
	public enum UI_EVENTTYPE
	{
		UT_COUNT = 0,
	}
}
