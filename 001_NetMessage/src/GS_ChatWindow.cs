/*
 * Shows or hides all children of the chat window at once, skipping children whose names contain an
 * ignore key, and records the requested state for IsShow.
 */
using UnityEngine;

public class GS_ChatWindow : MonoBehaviour 
{
	bool bShow;

	static string IGNORE_KEY_DEFAULT = "DontDisable";

	void Start () 
	{
		ChildrenActive(false, IGNORE_KEY_DEFAULT);
	}

	public bool IsShow() { return bShow; }

	public void ChildrenActive( bool active, string ignoreKey = "" )
	{
		bShow = active;

		// An empty key falls back to "DontDisable", so children with that in their name are never
		// toggled here.
		if ( string.IsNullOrEmpty(ignoreKey) )
			ignoreKey = IGNORE_KEY_DEFAULT;

		int childCnt = transform.childCount;
		for ( int i = 0; i < childCnt; i++ )
		{
			Transform childTrans = transform.GetChild(i);
			if ( childTrans.name.Contains(ignoreKey) ) continue;
			childTrans.gameObject.SetActive(active);
		}
	}
}
