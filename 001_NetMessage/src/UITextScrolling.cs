using UnityEngine;

/// <summary>
/// A one-line text that scrolls sideways through its box and starts over once it has passed.
/// </summary>
public class UITextScrolling : MonoBehaviour
{
	public UIText m_Text = null;
	public float m_fSpeed = 60f;

	private int m_nDirection = 0;

	public void SetText( string text )
	{
		if( m_Text == null )
			m_Text = GetComponentInChildren< UIText >();
		if( m_Text != null )
			m_Text.text = text;
	}

	/// <summary>
	/// Starts the scroll: -1 moves the text to the left, 1 to the right, 0 stops it.
	/// </summary>
	public void StartPosition( int direction )
	{
		m_nDirection = direction;
		ResetPosition();
	}

	void Update()
	{
		if( m_nDirection == 0 || m_Text == null )
			return;

		RectTransform rt = m_Text.rectTransform;
		Vector2 pos = rt.anchoredPosition;
		pos.x += m_nDirection * m_fSpeed * Time.deltaTime;
		rt.anchoredPosition = pos;

		if( Mathf.Abs( pos.x ) > BoxWidth() + m_Text.preferredWidth )
			ResetPosition();
	}

	private float BoxWidth()
	{
		RectTransform box = transform as RectTransform;
		return box != null ? box.rect.width : 0f;
	}

	private void ResetPosition()
	{
		if( m_Text == null )
			return;
		// The text enters from the side it moves away from.
		m_Text.rectTransform.anchoredPosition = new Vector2( -m_nDirection * BoxWidth(), m_Text.rectTransform.anchoredPosition.y );
	}
}
