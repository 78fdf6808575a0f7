/*
 * Keeps the ten slots of a two-column friendly-match list: real user buttons keyed by unique id,
 * and placeholder buttons filling every slot no user holds. Adding a user consumes the oldest
 * placeholder, and deleting a user destroys its button and creates a new placeholder, so once Init
 * has filled the list the total stays at ten. AlignChild places buttons by list order, users first
 * and then placeholders, putting the first five in the left scroll and the rest in the right, then
 * sorts and aligns both scrolls.
 */
using UnityEngine;
using System.Collections.Generic;
using NetMessage;

//순서리스트 담당

public class FriendlyMatchBtnList
{
    /// <summary>
    /// Key given to every placeholder entry; GetUserBtn and DeleteUserBnt search only the user
    /// list, so placeholders are never found by key.
    /// </summary>
    const int DUMMY_UID = 0;
    const int MAX_FRIEND_BTN_COUNT = 10;
    /// <summary>
    /// Real user buttons in join order; this order decides which column each button lands in.
    /// </summary>
    List<KeyValuePair<ushort, UI_LobbyFriendlyMatchBtn>> mLobbyFriendBtnList;
    /// <summary>
    /// Placeholder buttons; index 0 is the one AddUserBtn consumes first.
    /// </summary>
    List<KeyValuePair<ushort, UI_LobbyFriendlyMatchBtn>> mLobbyFriendDefaultBtnList;

    UI_LobbyFriendlyMatchScroll mLobbyFriendlyMatchScrollLeft;
    UI_LobbyFriendlyMatchScroll mLobbyFriendlyMatchScrollRight;

    public FriendlyMatchBtnList(UI_LobbyFriendlyMatchScroll left, UI_LobbyFriendlyMatchScroll right)
    {
        mLobbyFriendBtnList = new List<KeyValuePair<ushort, UI_LobbyFriendlyMatchBtn>>();
        mLobbyFriendDefaultBtnList = new List<KeyValuePair<ushort, UI_LobbyFriendlyMatchBtn>>();

        mLobbyFriendlyMatchScrollLeft = left;
        mLobbyFriendlyMatchScrollRight = right;

    }

    /// <summary>
    /// Accepts a placeholder only while users plus placeholders number under ten; otherwise it logs
    /// both counts, does not track the button and returns false.
    /// </summary>
    public bool AddDefaultBtn(UI_LobbyFriendlyMatchBtn userBtn)
    {
        if (BtnCnt < MAX_FRIEND_BTN_COUNT)
        {
            mLobbyFriendDefaultBtnList.Add(new KeyValuePair<ushort, UI_LobbyFriendlyMatchBtn>(DUMMY_UID, userBtn));
            return true;
        }

        Singleton<LogManager>.Instance.LogWarning("AddDefaultBtn >> Bnt count is invailid.");
        Singleton<LogManager>.Instance.LogWarning("mLobbyFriendBtnList.Count : " + mLobbyFriendBtnList.Count);
        Singleton<LogManager>.Instance.LogWarning("mLobbyFriendDefaultBtnList.Count : " + mLobbyFriendDefaultBtnList.Count);
        return false;
    }

    /// <summary>
    /// Adds a user only when there are under ten users and a placeholder could be removed to make
    /// room. The &amp;&amp; short-circuits, so a full user list leaves the placeholders untouched,
    /// and a failed DeleteDefaultBnt adds nothing.
    /// </summary>
    public bool AddUserBtn(ushort uniqueId, UI_LobbyFriendlyMatchBtn userBtn)
    {
        if (mLobbyFriendBtnList.Count < MAX_FRIEND_BTN_COUNT && DeleteDefaultBnt() == true)
        {
            mLobbyFriendBtnList.Add(new KeyValuePair<ushort, UI_LobbyFriendlyMatchBtn>(uniqueId, userBtn));
            return true;
        }

        Singleton<LogManager>.Instance.LogWarning("AddUserBtn >> Bnt count is invailid.");
        Singleton<LogManager>.Instance.LogWarning("mLobbyFriendBtnList.Count : " + mLobbyFriendBtnList.Count);

        return false;
    }


    /// <summary>
    /// Removes the oldest placeholder. It is detached from both scrolls, since either may hold it,
    /// before it is destroyed.
    /// </summary>
    private bool DeleteDefaultBnt()
    {
        if (0 == mLobbyFriendDefaultBtnList.Count)
        {
            Singleton<LogManager>.Instance.LogWarning("DeleteDefaultBnt >> mLobbyFriendDefaultBtnList.Count == 0.");
            return false;
        }

        mLobbyFriendlyMatchScrollLeft.DelChild(mLobbyFriendDefaultBtnList[0].Value);
        mLobbyFriendlyMatchScrollRight.DelChild(mLobbyFriendDefaultBtnList[0].Value);

        mLobbyFriendDefaultBtnList[0].Value.DestroyAll();
        mLobbyFriendDefaultBtnList.RemoveAt(0);
        return true;
    }

    /// <summary>
    /// Detaches every button from both scrolls first, so none stays a child of a column it no
    /// longer belongs to. It then reparents by position, with one counter running across both
    /// lists. Example: 3 users and 7 placeholders put the users and the first two placeholders on
    /// the left, and the other five on the right.
    /// </summary>
    public void ResetBtnParent()
    {
        foreach (var btn in mLobbyFriendBtnList)
        {
            mLobbyFriendlyMatchScrollLeft.DelChild(btn.Value);
            mLobbyFriendlyMatchScrollRight.DelChild(btn.Value);

        }

        foreach (var btn in mLobbyFriendDefaultBtnList)
        {
            mLobbyFriendlyMatchScrollLeft.DelChild(btn.Value);
            mLobbyFriendlyMatchScrollRight.DelChild(btn.Value);
        }

        int cnt = 0;
        foreach (var btn in mLobbyFriendBtnList)
        {
            if (cnt < 5)
                btn.Value.SetParent(mLobbyFriendlyMatchScrollLeft);
            else
                btn.Value.SetParent(mLobbyFriendlyMatchScrollRight);

            cnt++;
        }

        foreach (var btn in mLobbyFriendDefaultBtnList)
        {
            if (cnt < 5)
                btn.Value.SetParent(mLobbyFriendlyMatchScrollLeft);
            else
                btn.Value.SetParent(mLobbyFriendlyMatchScrollRight);

            cnt++;
        }
    }

    /// <summary>
    /// Removes the first user with this id and puts a placeholder in its place; AddDefaultBtn
    /// succeeds here because the total has just dropped below ten.
    /// </summary>
    public bool DeleteUserBnt(ushort uniqueId)
    {

        foreach (var btn in mLobbyFriendBtnList)
        {
            if (btn.Key == uniqueId)
            {
                mLobbyFriendlyMatchScrollLeft.DelChild(btn.Value);
                mLobbyFriendlyMatchScrollRight.DelChild(btn.Value);

                btn.Value.DestroyAll();
                // Returning right after Remove keeps the foreach from advancing over the changed
                // list.
                mLobbyFriendBtnList.Remove(btn);

                // The placeholder's first column follows the remaining user count; AlignChild
                // later reparents it by position anyway.
                if (mLobbyFriendBtnList.Count < 5)
                {
                    AddDefaultBtn(new UI_LobbyFriendlyMatchBtn(mLobbyFriendlyMatchScrollLeft, "friendship_wait_hold_bar", "friendship_wait_hold_bar", TextureMgr.AlignOPT.LEFT_TOP, 100, 100, ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, 0, "DummyUser",
                                            0, 0, 0, 0, string.Empty, new NetMessage.JOIN_INFO()));
                }
                else
                {
                    AddDefaultBtn(new UI_LobbyFriendlyMatchBtn(mLobbyFriendlyMatchScrollRight, "friendship_wait_hold_bar", "friendship_wait_hold_bar", TextureMgr.AlignOPT.LEFT_TOP, 100, 100, ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, 0, "DummyUser",
                                            0, 0, 0, 0, string.Empty, new NetMessage.JOIN_INFO()));
                }

                return true;
            }
        }



        Singleton<LogManager>.Instance.LogError("DeleteUserBnt >> " + uniqueId + " is not exist.");
        return false;
    }

    /// <summary>
    /// Linear search of the user entries; returns the first match, or null when none matches.
    /// </summary>
    public UI_LobbyFriendlyMatchBtn GetUserBtn(ushort uniqueId)
    {
        foreach (var btn in mLobbyFriendBtnList)
        {
            if (btn.Key == uniqueId)
            {
                return btn.Value;
            }
        }

        return null;
    }

    public int nUserCnt
    {
        get { return mLobbyFriendBtnList.Count; }
    }

    /// <summary>
    /// Users plus placeholders, the figure AddDefaultBtn checks against ten.
    /// </summary>
    public int BtnCnt
    {
        get { return (mLobbyFriendBtnList.Count + mLobbyFriendDefaultBtnList.Count); }
    }

    public void Init()
    {

        // Fills an empty list with ten placeholders, five for each column.
        for (int i = 0; i < MAX_FRIEND_BTN_COUNT; ++i)
        {
            if (i < 5)
            {
                AddDefaultBtn(new UI_LobbyFriendlyMatchBtn(mLobbyFriendlyMatchScrollLeft, "friendship_wait_hold_bar", "friendship_wait_hold_bar", TextureMgr.AlignOPT.LEFT_TOP, 100, 100, ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, 0, "DummyUser",
                                            0, 0, 0, 0, string.Empty, new NetMessage.JOIN_INFO()));
            }
            else
            {
                AddDefaultBtn(new UI_LobbyFriendlyMatchBtn(mLobbyFriendlyMatchScrollRight, "friendship_wait_hold_bar", "friendship_wait_hold_bar", TextureMgr.AlignOPT.LEFT_TOP, 100, 100, ConstEHeader.EHTYPE.STX_ALPHA_FADEOUT, 0, "DummyUser",
                                            0, 0, 0, 0, string.Empty, new NetMessage.JOIN_INFO()));
            }
        }
    }

    /// <summary>
    /// Reparenting must come before the sorts and alignments, because they work on each scroll's
    /// current children.
    /// </summary>
    public void AlignChild()
    {
        ResetBtnParent();
        mLobbyFriendlyMatchScrollLeft.SortBtn();
        mLobbyFriendlyMatchScrollRight.SortBtn();
        mLobbyFriendlyMatchScrollLeft.AlignChild();
        mLobbyFriendlyMatchScrollRight.AlignChild();
        }
}
