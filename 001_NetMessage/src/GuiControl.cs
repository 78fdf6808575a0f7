/*
 * Builds and runs a tree of on-screen controls. Each control keeps a parent link, an ordered child
 * list and a rectangle laid out from its parent's rectangle. Show, Hide, Update, Draw and Refresh
 * walk down the tree in list order. Key and hit tests walk it from the last child back, so a child
 * sorted to the end by layer answers first. Touch events and RunEvent climb up through parents
 * instead. Removing a child releases its whole subtree, then calls onDestroy on the way back up.
 */
using UnityEngine;

using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;

public class GuiControl
{
    protected GuiControl mParentControl;
    public static float SCALE;
    protected OriginalInfo mOriginalInfo;
    protected Rect mRect;

    protected List<GuiControl> mChildren = new List<GuiControl>();
    protected bool mIsShow = true;

    /// <summary>
    /// Event ID that GuiButton.ClickAction passes to CSceneMgr.UIEvent when the button is clicked.
    /// </summary>
    protected ConstEHeader.EHTYPE mEventID = ConstEHeader.EHTYPE.GUI_EVENT_NONE;
    protected float mSizeRate = 1.0f;

    /// <summary>
    /// When false, every touch handler below hands the event to the parent, so a gesture climbs to
    /// the nearest ancestor that has this set (GuiButton sets it true).
    /// </summary>
    protected bool mUseGesture;
    protected bool mUseDragGestureX = true;
    protected bool mUseDragGestureY = true;
    /// <summary>
    /// Sort key used by the parent's SetLayerSort. A higher value ends later in the parent's list,
    /// so it is drawn later and hit-tested first.
    /// </summary>
    public int mLayer;
    protected bool mEventPass = true;
    public Color mControlColor;
    /// <summary>
    /// GameObjects registered through AddUIAnimation. DelChild() destroys them all and clears the
    /// list.
    /// </summary>
    protected List<GameObject> mUIAnimation = new List<GameObject>();
    protected UIData mUIData;

    protected bool mUseClipRect;
    protected int mZValue;

    public GuiControl()
    {
        mControlColor = Color.white;
    }

    /// <summary>
    /// Loads a text resource named by ToString() and deserializes it as UIData. If no resource has
    /// that name, mUIData keeps its previous value.
    /// </summary>
    protected virtual void LoadXML()
    {
        TextAsset textAsset = Resources.Load<TextAsset>(ToString());

        if (textAsset != null)
        {
            Stream ms = new MemoryStream(textAsset.bytes);
            StreamReader sr = new StreamReader(ms);
            string text = sr.ReadToEnd();

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(UIData));
            StringReader sReader = new StringReader(text);

            mUIData = xmlSerializer.Deserialize(sReader) as UIData;
        }
    }

    public void SetEventID(ConstEHeader.EHTYPE eventID)
    {
        mEventID = eventID;
    }

    ~GuiControl()
    {

    }

    public virtual List<GuiControl> GetAllChildren()
    {
        return mChildren;
    }

    /// <summary>
    /// Bubble sort of the children by mLayer in ascending order. The strict less-than keeps equal
    /// layers in their insertion order. For example, layers [5, 1, 5] become [1, 5, 5], with the
    /// two 5s in their original order.
    /// </summary>
    public void SetLayerSort()
    {
        GuiControl tempGui = null;
        for (int i = 0; i < mChildren.Count; ++i)
        {
            for (int j = mChildren.Count - 1; j > i; --j)
            {
                if (mChildren[j].mLayer < mChildren[j - 1].mLayer)
                {
                    tempGui = mChildren[j - 1];
                    mChildren[j - 1] = mChildren[j];
                    mChildren[j] = tempGui;
                }
            }
        }
    }

    /// <summary>
    /// Re-sorts the parent's children right away, so the new layer takes effect for drawing and hit
    /// order on the next pass.
    /// </summary>
    public void SetLayer(int iLayer)
    {
        mLayer = iLayer;
        if (mParentControl != null)
            mParentControl.SetLayerSort();
    }

    /// 부모 객체를 얻는다.
    public GuiControl Parent
    {
        get
        {
            return mParentControl;
        }
    }

    /// <summary>
    /// Climbs the parent chain with the original sender until a subclass override handles it. At
    /// the root it stops without doing anything.
    /// </summary>
    protected virtual void RunEvent(GuiControl sender, string args)
    {
        if (mParentControl != null)
            mParentControl.RunEvent(sender, args);
    }

    /// Control을 추가 해 주는 함수
    protected virtual void AddChild(GuiControl childControl)
    {
        // The Contains check lets the same child be added twice without a duplicate entry, and
        // PostAddChildControl fires only for a new child.
        if (!mChildren.Contains(childControl))
        {
            mChildren.Add(childControl);
            PostAddChildControl(childControl);
        }
        // A parent that has turned off dragging on an axis turns it off for the child too. This
        // happens even when the child was already in the list.
        if (!UseDragGestureX)
        {
            childControl.UseDragGestureX = false;
        }
        if (!UseDragGestureY)
        {
            childControl.UseDragGestureY = false;
        }
    }

    public virtual void DelChild(GuiControl childControl)
    {
        // Releases the child's own subtree first, then runs the post-delete hook, and only then
        // drops the child from this list.
        childControl.ReleaseAll();
        PostDelChildControl(childControl);
        mChildren.Remove(childControl);
    }

    public virtual void DelChild()
    {
        List<GuiControl> childeren = GetAllChildren();
        // Always takes index 0 until the list is empty. The list shrinks on each pass, so no index
        // is skipped.
        while (0 < childeren.Count)
        {
            GuiControl rControl = childeren[0];
            rControl.ReleaseAll();
            mChildren.Remove(rControl);
            childeren.Remove(rControl);
            PostDelChildControl(rControl);
        }

        // Destroys this control's animation GameObjects as well, so releasing a control also
        // cleans up its UI animations.
        AllDestroyUIAnimation();
    }

    /// 나를 포함 한 모든 자식 컨트롤을 삭제
    public void ReleaseAll()
    {
        // Recursive, because DelChild releases each child. Descendants therefore get onDestroy
        // before this control does.
        DelChild();

        onDestroy();
    }

    public void Destroy(bool exception = false)
    {
        // Unless exception is true, instances of UI_LoginProc, UI_LoadingTip and
        // UI_QuestProgressAll are left alone and are not passed to GuiManager.
        if (!exception)
        {
            if (this is UI_LoginProc)
            {
                return;
            }
            if (this is UI_LoadingTip)
            {
                return;
            }
            if (this is UI_QuestProgressAll)
            {
                return;
            }
        }

        GuiManager.Instance.Destroy(this);
    }

    public virtual void DestroyCtrl(bool exception = false)
    {
        if (!exception)
        {
            if (this is UI_LoginProc)
            {
                return;
            }
            if (this is UI_LoadingTip)
            {
                return;
            }
            if (this is UI_QuestProgressAll)
            {
                return;
            }
        }

        // Detaching goes through the parent's DelChild, so this control's subtree is released and
        // its onDestroy runs. The same type exceptions apply as in Destroy.
        if (mParentControl != null && this != null)
        {
            mParentControl.DelChild(this);
        }
    }

    public void AllDestroyUIAnimation()
    {
        for (int i = 0; i < mUIAnimation.Count; ++i)
        {
            GameObject.Destroy(mUIAnimation[i]);
        }
        mUIAnimation.Clear();
    }

    public void AddUIAnimation(GameObject obj)
    {
        mUIAnimation.Add(obj);
    }

    public virtual void DestroyLastCtrl()
    {
        // The last child is the one drawn on top, so this removes the topmost child.
        if (mChildren.Count > 0)
            mChildren[mChildren.Count - 1].DestroyCtrl();
    }

    public GuiControl FindAncestor(GuiControl limit, bool includeSelf = false)
    {
        if (limit == null) return null;
        GuiControl findCtrl = this;
        // Walks up until the next parent is null, is limit, or is this control. The result is the
        // ancestor just below limit, or the root if limit is not on the path. For the chain A→B→C,
        // C.FindAncestor(A) gives B, and C.FindAncestor(B) gives C, which becomes null unless
        // includeSelf is true.
        while (this != findCtrl.Parent && findCtrl.Parent != null && limit != findCtrl.Parent)
            findCtrl = findCtrl.Parent;
        if (!includeSelf && this == findCtrl) return null;
        return findCtrl;
    }

    public GuiControl GetLastChildControl()
    {
        if (mChildren.Count > 0)
            return mChildren[mChildren.Count - 1];

        return null;
    }

    /// ChildControl개수를 반환
    public int GetChildControlCount()
    {
        return mChildren.Count;
    }

    public int GetChildIndex(GuiControl child)
    {
        return mChildren.IndexOf(child);
    }

    public virtual GuiControl GetChildControl(int nIndex)
    {
        // Returns null when nIndex is at or past the end of the list.
        if (mChildren.Count > nIndex)
            return mChildren[nIndex];

        return null;
    }

    public void SetParent(GuiControl parent)
    {
        mParentControl = parent;
        // Sets the link first, then registers with the parent through AddChild, so the drag flags
        // are inherited immediately.
        if (mParentControl != null) mParentControl.AddChild(this);
    }

    public void Init(GuiControl parent, OriginalInfo info)
    {
        this.mOriginalInfo = info;
        // Keeps the layout info so that MovePosition and ResetPosition can rebuild the rectangle
        // later.
        this.mRect = info.rt;

        this.SetParent(parent);
    }

    // Update position relative to parent's result
    public virtual void ResetPosition(Vector2 position)
    {
        // Moves only this rectangle to an absolute point. Each child then lays itself out again
        // from its margins against the new position.
        mRect.x = position.x;
        mRect.y = position.y;
        for (int index = 0; index < mChildren.Count; ++index)
        {
            mChildren[index].ResetPosition();
        }
    }

    // Update position relative to origin setting position(original mOriginalInfo.rt)
    public void MovePosition(Vector2 dist)
    {
        // The offset is always taken from the stored original position, so it does not add up.
        // With rt.x = 100, calling MovePosition with dist.x = 5 twice leaves x at 105.
        mRect.x = mOriginalInfo.rt.x + dist.x;
        mRect.y = mOriginalInfo.rt.y + dist.y;
        for (int index = 0; index < mChildren.Count; ++index)
        {
            mChildren[index].ResetPosition();
        }
    }

    // Update position relative to parent(margin x, y)
    public virtual void ResetPosition()
    {
        // Rebuilds the layout from the parent's current rectangle, using the stored alignment,
        // margins and size. It reads mParentControl.ControlRt, so the control must have a parent.
        // Each child then repeats this against the new rectangle.
        mOriginalInfo = TextureMgr.AdjRect(mParentControl.ControlRt, mOriginalInfo.opt, mOriginalInfo.margin_x, mOriginalInfo.margin_y, mOriginalInfo.sizex, mOriginalInfo.sizey);
        mRect = this.mOriginalInfo.rt;
        for (int i = 0; i < mChildren.Count; ++i)
        {
            mChildren[i].ResetPosition();
        }
    }

    public virtual void Show()
    {
        this.mIsShow = true;
        for (int i = 0; i < mChildren.Count; ++i)
        {
            mChildren[i].Show();
        }
    }

    public virtual void Hide()
    {
        this.mIsShow = false;
        for (int i = 0; i < mChildren.Count; ++i)
        {
            mChildren[i].Hide();
        }
    }

    public bool IsShow()
    {
        return mIsShow;
    }

    public virtual bool ExecuteKeyEvent(KeyEvent e)
    {
        if (!mIsShow)
            return false;

        // A hidden control consumes nothing. Children are tried from the top of the layer order
        // down, the first one that returns true stops the search, and this control's own
        // OnKeyEvent is tried last.
        for (int i = 0; i < mChildren.Count; i++)
        {
            // last child check first
            GuiControl childControl = mChildren[mChildren.Count - 1 - i];
            if (childControl.ExecuteKeyEvent(e))
                return true;
        }
        return OnKeyEvent(e);
    }



    /// 모든 ChildControl을 순회 하면서 찾으려는 객체를 반환 하는 함수
    public T FindControl<T>() where T : GuiControl
    {
        // Depth-first search in pre-order. Because it uses "is", it also matches subclasses of T,
        // and this control is checked before its children.
        if (this is T)
        {
            return this as T;
        }

        foreach (GuiControl control in mChildren)
        {
            T findCtrl = control.FindControl<T>();
            if (findCtrl != null)
            {
                return findCtrl as T;
            }
        }
        return default(T);
    }

    public GuiControl FindControl(System.Type type)
    {
        // Unlike the generic version, this matches only the exact runtime type, not subclasses.
        if (GetType() == type)
        {
            return this;
        }

        foreach (GuiControl control in mChildren)
        {
            GuiControl findCtrl = control.FindControl(type);
            if (findCtrl != null)
            {
                return findCtrl;
            }
        }
        return null;
    }

    public virtual GuiControl FindControl(Vector2 pos)
    {
        if (false == mIsShow)
            return null;

        if (false == IsContains(pos))
            return null;

        // A child is found only when the point also lies inside every ancestor's rectangle,
        // because the checks above reject the point first. The result is the deepest visible
        // control on top under the point, or this control if no child takes it.
        for (int i = 0; i < mChildren.Count; i++)
        {
            // last child check first
            GuiControl childControl = mChildren[mChildren.Count - 1 - i];
            GuiControl foundChild = childControl.FindControl(pos);
            if (foundChild != null)
            {
                return foundChild;
            }
        }
        return this;
    }

    public Rect ControlRt
    {
        get { return mRect; }
    }

    public bool UseClipRect
    {
        get { return mUseClipRect; }
    }

    public void SetPosition(float x, float y)
    {
        mRect.x = x;
        mRect.y = y;
    }

    public virtual Rect GetClipRect()
    {
        return mRect;
    }

    public virtual void DrawControl(Material mat)
    {
        Rect screenRt = new Rect(0, 0, Screen.width, Screen.height);
        // Skips drawing when the rectangle lies wholly off screen on either axis, or when the
        // control is hidden. Base Draw is what draws the children, so a skipped control skips its
        // whole subtree.
        if (mRect.x > screenRt.xMax
            || mRect.xMax < screenRt.x)
            return;

        if (mRect.y > screenRt.yMax
            || mRect.yMax < screenRt.y)
            return;

        if (false == mIsShow)
            return;

        // The push and pop bracket the whole Draw call, so the children are clipped to the same
        // rectangle.
        if (mUseClipRect)
        {
            Rect clipRt = GetClipRect();
            TextureMgr.Instance.PushClipRect(clipRt);
        }

        Draw(mat);

        if (mUseClipRect)
        {
            TextureMgr.Instance.PopClipRect();
        }
    }

    protected virtual void PostAddChildControl(GuiControl childControl)
    {
    }

    protected virtual void PostDelChildControl(GuiControl childControl)
    {
    }

    public int GetChildCount()
    {
        return mChildren.Count;
    }

    public virtual void Update(int timeElapsed)
    {
        for (int i = 0; i < mChildren.Count; ++i)
        {
            mChildren[i].Update(timeElapsed);
        }
    }

    public virtual void Draw(Material mat)
    {
        // Children draw in list order, so the layer sort decides which one ends up on top.
        for (int i = 0; i < mChildren.Count; ++i)
        {
            mChildren[i].DrawControl(mat);
        }
    }

    public virtual void Refresh()
    {
        for (int i = 0; i < mChildren.Count; ++i)
        {
            mChildren[i].Refresh();
        }
    }

    #region 이벤트

    /// 이벤트 처리 컨트롤을 가져 왔는지 체크 (RECT값 기준)
    public virtual bool IsContains(Vector2 pos)
    {
        if (mRect.Contains(pos))
        {
            return true;
        }
        return false;
    }

    public virtual bool onTouchUp_1(Vector2 position)
    {
        // The same forwarding rule is used by every touch handler in this region. A control at the
        // root, or one with mUseGesture set, returns true and does not forward.
        if (!mUseGesture && mParentControl != null)
        {
            return mParentControl.onTouchUp_1(position);
        }
        return true;
    }

    public virtual bool onTouchUp_2(Vector2 position)
    {
        if (!mUseGesture && mParentControl != null)
        {
            return mParentControl.onTouchUp_2(position);
        }
        return true;
    }

    public virtual bool onTap_1(Vector2 position)
    {
        if (!mUseGesture && mParentControl != null)
        {
            return mParentControl.onTap_1(position);
        }

        // Reached only by a root control or a gesture-enabled control that has not overridden
        // onTap_1.
        Debug.Log(ToString() + "  Tap");

        return true;
    }

    public virtual bool onTap_2(Vector2 position, Vector2 position2)
    {
        if (!mUseGesture && mParentControl != null)
        {
            return mParentControl.onTap_2(position, position2);
        }
        return true;
    }

    public virtual bool onTap_3(Vector2 position)
    {
        if (!mUseGesture && mParentControl != null)
        {
            return mParentControl.onTap_3(position);
        }
        return true;
    }

    public virtual bool onDrag_1(Gesture_1drag h)
    {
        if (!mUseGesture && mParentControl != null)
        {
            return mParentControl.onDrag_1(h);
        }
        return true;
    }

    public virtual bool onDrag_2(Gesture_2drag h)
    {
        if (!mUseGesture && mParentControl != null)
        {
            return mParentControl.onDrag_2(h);
        }
        return true;
    }

    public virtual bool onTouchCanceled()
    {
        if (!mUseGesture && mParentControl != null)
        {
			return mParentControl.onTouchCanceled();
		}
		return true;
	}
	#endregion
	
    
    public bool UseDragGestureX
    {
        get { return mUseDragGestureX; }
        set { mUseDragGestureX = value; }
    }

    public virtual GuiControl GetDragXUseControl()
    {
        // Climbs to the nearest ancestor that still allows horizontal drag. AddChild copies a
        // disabled flag down to the children, so the result is usually an ancestor.
        if (mUseDragGestureX)
            return this;
        else
            return this.mParentControl.GetDragXUseControl();
    }

    public bool UseDragGestureY
    {
        get { return mUseDragGestureY; }
        set { mUseDragGestureY = value; }
    }

    public virtual GuiControl GetDragYUseControl()
    {
        if (mUseDragGestureY)
            return this;
        else
            return this.mParentControl.GetDragYUseControl();
    }

    public virtual void onDestroy()
    {
        
    }

    public virtual void DestroyAll()
    {
        // Iterates backwards because each DestroyCtrl can remove the child from mChildren, which
        // would shift later indices.
        for (int i = mChildren.Count - 1; i >= 0; --i)
        {
            mChildren[i].DestroyCtrl();
        }
    }

    /// <summary>
    /// Base hook for ExecuteKeyEvent. Returning false means the event was not handled, so the
    /// search keeps going.
    /// </summary>
    public virtual bool OnKeyEvent(KeyEvent e)
    {
        return false;
    }
}
