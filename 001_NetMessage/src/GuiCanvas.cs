/*
 * Acts as the root control covering the screen, or the safe-area rect when CUtil reports one, and
 * forwards touch, tap and drag gestures to the current scene from CSceneMgr, returning false each
 * time. Key events go to the children first, starting with the topmost, and if none handles a
 * back-key or gamepad-button-0 release, a UI_QuitBase is opened. UI_Tutorial children get special
 * handling: AddTutorial admits only one at a time, and they are torn down through DestroyTutorial.
 */
using System;
using UnityEngine;

public class GuiCanvas : GuiControl
{
	public GuiCanvas(float width, float height)
	{
		mRect = new Rect(0, 0, width, height);

		// When the safe area is in use, its rect replaces the full-size one entirely, so the width
		// and height arguments are then ignored.
		if(CUtil.Instance.mIsSafeArea)
		{
			mRect = CUtil.Instance.GetSafeAreaRect();
		}
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		CSceneMgr.Instance.CurrentScene.onTouchUp_1(position);
		return false;
	}

	public override bool onTouchUp_2(Vector2 position)
	{
		CSceneMgr.Instance.CurrentScene.onTouchUp_2(position);
		return false;
	}
		
	public override bool onTap_1(Vector2 position)
	{
		CSceneMgr.Instance.CurrentScene.onTap_1(position);
		return false;
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		// Reached from ExecuteKeyEvent only after no child returned true for the key.
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			new UI_QuitBase(this);
			return true;
		}
		
		return false;
	}

	public override bool onTap_2(Vector2 position, Vector2 position2)
	{
		CSceneMgr.Instance.CurrentScene.onTap_2(position, position2);
		return false;
	}

	public override bool onTap_3(Vector2 position)
	{
		CSceneMgr.Instance.CurrentScene.onTap_3(position);
		return false;
	}

	public override bool onDrag_1(Gesture_1drag h)
	{
		CSceneMgr.Instance.CurrentScene.onDrag_1(h);
		return false;
	}

	public override bool onDrag_2(Gesture_2drag h)
	{
		CSceneMgr.Instance.CurrentScene.onDrag_2(h);
		return false;
	}

	public override void DestroyLastCtrl()
	{
		if (mChildren.Count > 0)
		{
			UI_Tutorial tutorial = mChildren[mChildren.Count - 1] as UI_Tutorial;
			// A tutorial on top gets DestroyTutorial followed by DestroyCtrl, but only when other
			// children exist; a lone tutorial gets DestroyCtrl alone.
			if (tutorial != null && mChildren.Count > 1)
			{
				tutorial.DestroyTutorial();
				mChildren[mChildren.Count - 1].DestroyCtrl(false);
			}
			else
			{
				mChildren[mChildren.Count - 1].DestroyCtrl(false);				
			}
		}
	}

	public override void DestroyAll()
	{
		UIManager.Instance.Clear(true);

		// Goes from the last child to the first; tutorials get only DestroyTutorial, and every
		// other child gets DestroyCtrl.
		for (int i = mChildren.Count - 1; i >= 0; --i)
		{
			UI_Tutorial tutorial = mChildren[i] as UI_Tutorial;
			if (tutorial != null)
			{
				tutorial.DestroyTutorial();
			}
			else
			{
				mChildren[i].DestroyCtrl(false);
			}
		}
	}

	public override void DelChild()
	{
		base.DelChild();
	}

	/// <summary>
	/// Removes the child from the list directly instead of going through DelChild; a control that
	/// is not a child is ignored.
	/// </summary>
	public void DelChildTutorial(GuiControl childControl)
	{
		if (mChildren.Contains(childControl))
		{
			mChildren.Remove(childControl);
		}
	}

	public void AddTutorial(UI_Tutorial ctr)
	{
		// A new tutorial is refused if any tutorial is already a child, so this path never adds a
		// second one.
		foreach (var child in mChildren)
		{
			var tutorial = child as UI_Tutorial;
			if (tutorial != null) return;
		}
		AddChild(ctr);
	}

	public override bool ExecuteKeyEvent(KeyEvent e)
	{
		if (!mIsShow)
			return false;

		for (int i = 0; i < mChildren.Count; ++i)
		{
			// Children are visited from last to first, so the most recently added control sees the
			// key first, and the first one returning true ends the walk.
			GuiControl ctrl = mChildren[mChildren.Count - 1 - i];
			
			if(e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up ) 
			{
				// A pending KeyClicked flag swallows one back or gamepad-0 release: the flag is
				// cleared and the event reaches neither the children nor OnKeyEvent.
				if (UIManager.Instance.KeyClicked)
				{
					UIManager.Instance.KeyClicked = false;
					return false;
				}
			}
			
			if (ctrl.ExecuteKeyEvent(e))
				return true;
		}
		
		return OnKeyEvent(e);
	}

	protected override void AddChild(GuiControl childControl)
	{
		base.AddChild(childControl);
	}

	public bool PadTryChangeFocus(GuiControl child, bool onlytop = false, bool compareSort = false)
	{
		return false;
	}

	public override void DrawControl(Material mat)
	{
		base.DrawControl(mat);		
	}

	public Camera mPadCursorCamera = null; 

}
