/*
 * A tap picks the release request by the slot kind stored at construction. Club, golf bag and
 * cover release whatever the inventory has equipped. Pin and ball release the entry that the play
 * shop list holds at its current index. Afterwards it calls ReleaseBtnClicked on its parent, but
 * only when the parent is a UI_PlayShopEquipBase.
 */
using UnityEngine;

/// <summary>
/// The release button under a filled play shop slot: it takes the slot's equipped item off (the
/// release request of its kind) and closes itself.
/// </summary>
public class UI_PlayShopEquipRelease : Gui2ImgBtn
{
    private UI_PlayShopEquipBase.eEquipBtnType m_eType;

    public UI_PlayShopEquipRelease(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, UI_PlayShopEquipBase.eEquipBtnType type)
        : base(parent, "ios_btn_quickshop_release_normal", "ios_btn_quickshop_release_click", alignOpt, marginx, marginy)
    {
        m_eType = type;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        // The localized label is drawn after base.Draw so it sits on top of the button images.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_64"), Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }

    public override void ClickAction()
    {
        base.ClickAction();
        InvenManager inven = Singleton<InvenManager>.Instance;
        CNetwork net = Singleton<CNetwork>.Instance;
        PlayShopMgr mgr = Singleton<PlayShopMgr>.Instance;
        switch (m_eType)
        {
            case UI_PlayShopEquipBase.eEquipBtnType.CLUB:
                // With no club equipped, no request is sent; the golf bag and cover cases below
                // follow the same rule.
                if (inven.GetEquipClub() != null) net.GAME_REQ_CLUB_RELEASE(inven.GetEquipClub().m_shInvenIndex);
                break;
            case UI_PlayShopEquipBase.eEquipBtnType.CLUBBAG:
                if (inven.GetEquipGolfBag() != null) net.GAME_REQ_GOLFBAG_RELEASE(inven.GetEquipGolfBag().m_shInvenIndex);
                break;
            case UI_PlayShopEquipBase.eEquipBtnType.COVER:
                if (inven.GetEquipCover() != null) net.GAME_REQ_CORVER_RELEASE(inven.GetEquipCover().m_shInvenIndex);
                break;
            case UI_PlayShopEquipBase.eEquipBtnType.PIN:
                // Pin and ball take the entry at PlayShopMgr's current index instead of asking the
                // inventory for an equipped item.
                ReleaseUse(mgr._listCurPinItems, mgr._nCurPinPlayShopItem);
                break;
            case UI_PlayShopEquipBase.eEquipBtnType.BALL:
                ReleaseUse(mgr._listCurBallItems, mgr._nCurBallPlayShopItem);
                break;
        }
        // Reached whether or not a request went out, so the slot is told about every tap.
        UI_PlayShopEquipBase slot = mParentControl as UI_PlayShopEquipBase;
        if (slot != null)
        {
            slot.ReleaseBtnClicked();
        }
    }

    private static void ReleaseUse(System.Collections.Generic.List<PlayShopDataViewItem> list, int index)
    {
        // Stops on an index out of range or an entry with a negative inventory index; index 2 on a
        // 2-entry list returns without a request.
        if (index < 0 || index >= list.Count || list[index]._shInvenIndex < 0)
        {
            return;
        }
        Singleton<CNetwork>.Instance.GAME_REQ_USE_RELEASE(list[index]._shInvenIndex);
    }
}
