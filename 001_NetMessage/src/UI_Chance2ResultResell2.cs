/*
 * Resell button on the chance result screen that closes the result and opens a sell dialog for the
 * item just dropped. The item is found in the inventory through ChanceMgr2's drop index, using the
 * lookup that matches the item type. The result screen enables it only for DRIVER, GOLF_BALL and
 * SCRATCH.
 */
using UnityEngine;

public class UI_Chance2ResultResell2 : Gui2ImgBtn
{
    private string _strBtn;
    private bool _enable = false;
    private gs.ITEM_TYPE _itemType;

    public UI_Chance2ResultResell2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, bool enable, gs.ITEM_TYPE itemType) : 
        base(parent, "ios_btn_chance2_sell_normal", "ios_btn_chance2_sell_click", alignOpt, marginx, marginy)
    {
        _strBtn = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_62");
        _enable = enable;
        _itemType = itemType;

        // A disabled button shows the same greyed image in its normal and pressed states.
        if (enable == false)
        {
            mImageName = TaiManager.Instance.GetInfo("ios_btn_chance2_sell_non");
            mDownImageName = TaiManager.Instance.GetInfo("ios_btn_chance2_sell_non");
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width / 2), mRect.y + (mRect.height / 2), _strBtn, Color.black, TextureMgr.AlignOPT.CENTER_MID);
    }

    public override void ClickAction()
    {
        // Clicks are dropped while disabled or while a drop is still being handled.
        if (_enable == false || Singleton<ChanceMgr2>.Instance.IsDropProcessing() == true)
        {
            return;
        }

        // The result is closed before the lookup, so a failed lookup leaves no result screen and
        // no dialog open.
        Singleton<ChanceShopDataManager>.Instance.ResultClose();

        // Club, golf bag and cover items open the enchant sell box, USE items open the plain sell
        // box, and any other type returns to the chance menu instead.
        if (_itemType == gs.ITEM_TYPE.DRIVER)
        {
            InvenClubItem item = Singleton<InvenManager>.Instance.GetClubItem(Singleton<ChanceMgr2>.Instance.DropItemInvenIndex);
            if (item != null)
            {
                new UI_SellEnchantItemMsgBox(item, _itemType);
            }
        }
        else if (_itemType == gs.ITEM_TYPE.GOLF_BALL)
        {
            InvenGolfBagItem item = Singleton<InvenManager>.Instance.GetGolfBagItem(Singleton<ChanceMgr2>.Instance.DropItemInvenIndex);
            if (item != null)
            {
                new UI_SellEnchantItemMsgBox(item, _itemType);
            }
        }
        else if (_itemType == gs.ITEM_TYPE.SCRATCH)
        {
            InvenCoverItem item = Singleton<InvenManager>.Instance.GetCoverItem(Singleton<ChanceMgr2>.Instance.DropItemInvenIndex);
            if (item != null)
            {
                new UI_SellEnchantItemMsgBox(item, _itemType);
            }

        }
        else if (_itemType == gs.ITEM_TYPE.USE)
        {
            InvenUseItem item = Singleton<InvenManager>.Instance.GetUseItem(Singleton<ChanceMgr2>.Instance.DropItemInvenIndex);
            if (item != null)
            {
                new UI_SellMsgBox(item, _itemType);
            }
        }
        else
        {
            Singleton<ChanceShopDataManager>.Instance.BackToChanceMenu(true);
        }
        base.ClickAction();
    }
}
