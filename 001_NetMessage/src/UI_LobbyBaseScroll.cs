using System.Collections.Generic;

/// <summary>
/// Room member list of a lobby: the room manager adds and removes members through AddUser and
/// DelUser; subclasses make the member buttons and count them in mUserCount.
/// </summary>
public class UI_LobbyBaseScroll : Gui2ImgBtnScrollY2
{
    protected int mUserCount;

    public UI_LobbyBaseScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
    }

    public virtual void AddUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
    {
    }

    public virtual void DelUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
    {
        for (int i = mChildren.Count - 1; i >= 0; --i)
        {
            UI_LobbyBaseBtn btn = mChildren[i] as UI_LobbyBaseBtn;
            if (btn != null && btn.mUniqueId == kInfo.uniqueId)
            {
                DelChild(btn);
                mUserCount--;
            }
        }
        AlignChild();
    }

    /// <summary>Puts the rows in the order of their keys (stable) and lays them out again.</summary>
    protected void AlignSortChild(System.Func<GuiControl, int> sortKey)
    {
        List<KeyValuePair<int, GuiControl>> rows = new List<KeyValuePair<int, GuiControl>>();
        for (int i = 0; i < mChildren.Count; i++)
        {
            rows.Add(new KeyValuePair<int, GuiControl>(sortKey(mChildren[i]) * 10000 + i, mChildren[i]));
        }
        rows.Sort((a, b) => a.Key.CompareTo(b.Key));
        for (int i = 0; i < rows.Count; i++)
        {
            mChildren[i] = rows[i].Value;
        }
        AlignChild();
    }
}
