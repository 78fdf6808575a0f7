/*
 * Shows a quest reward popup for an item bought through a shop entry. Excute resolves the shop id
 * to an item id through GoodsManager, then loads that item's icon and the popup textures. It picks
 * the confirm label from bInventory, builds both buttons and shortens the quest text to fit. Draw
 * sets the icon in a frame on the left and the quest text and item name to its right. It waits for
 * QuestManager's reward delay before drawing anything.
 */
using UnityEngine;

public class UI_RewardFashion : UI_RewardBase
{
    private int _questIndex = 0;
    /// <summary>
    /// Shop entry id passed to the constructor; _itemId is derived from it in Excute, not passed
    /// in.
    /// </summary>
    private int _ShopId = 0;
    private int _itemId = 0;
    private int _itemCount = 0;

    private TexInfo _texBg = null;
    private TexInfo _texItemBg = null;
    private TexInfo _texItem = null;

    /// <summary>
    /// Chooses both the confirm label key (SOURCECODE_72 or 73) and the footer key (195 or 196); it
    /// is also handed to UI_RewardConfirm.
    /// </summary>
    private bool bInventory = true;

    public UI_RewardFashion(int shopId, int itemCount, int questIndex) : base(questIndex)
    {
        _ShopId = shopId;
        _itemCount = itemCount;
        _questIndex = questIndex;
    }
    public override void Excute()
    {
        base.Excute();

        _texBg = TaiManager.Instance.GetInfo("ios_img_popup_result_bg");
        _texItemBg = TaiManager.Instance.GetInfo("ios_img_popup_result_itembg2");

        GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(_ShopId);
        // If the shop entry is unknown, _itemId stays 0 and the texture and name lookups below use
        // 0.
        if (goods != null)
        {
            _itemId = goods.m_iItemID;
        }

        // 아이템 이미지
        string strItem = gs.gsString.GetItemTextureName(_itemId);
        _texItem = TaiManager.Instance.GetInfo(strItem);

        ItemBase item = Singleton<ItemManager>.Instance.GetItem(_itemId);
        
        // 좌측 버튼	
        if (bInventory == true)
        {
            leftButton = new UI_RewardConfirm(this, _questIndex, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0.0f - 0.0f, 150f, ConstEHeader.EHTYPE.UI_BUTTON_00, bInventory);
        }
        else
        {
            leftButton = new UI_RewardConfirm(this, _questIndex, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_73"), "font30", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0.0f - 0.0f, 150f, ConstEHeader.EHTYPE.UI_BUTTON_00, bInventory);
        }

        rightButton = new UI_RewardClose(this, _questIndex, TextureMgr.AlignOPT.CENTER_MID, 260.0f - 0.0f, -170.0f);

        // The text is cut to 277 scaled units in font20, which matches the narrower column to the
        // right of the icon.
        string strReduce = CUtil.Instance.StringReduece("font20", questDesc, 277f * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.CENTER_MID, 0);
        // Only a shortened result has '#' and '$' stripped; text that already fits keeps them. The
        // result replaces questDesc, so Draw shows the cut text.
        if (strReduce != questDesc)
        {
            strReduce = strReduce.Replace("#", string.Empty);
            strReduce = strReduce.Replace("$", string.Empty);
        }
        questDesc = strReduce;
    }

    public override void Draw(Material mat)
    {
        if (Time.realtimeSinceStartup < Singleton<QuestManager>.Instance._rewardDelay) return;

        float scale = TextureMgr.Instance.SCALE;
        float x = mRect.x + (mRect.width / 2);
        float y = mRect.y + (mRect.height / 2);

        // Draw Background
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(_texBg, x, y, TextureMgr.AlignOPT.CENTER_MID);
        // Frame and icon share one centre, 140 scaled units left of the popup centre and 45 above,
        // so the icon is drawn inside the frame.
        TextureMgr.Instance.DrawInfo(_texItemBg, x - (140 * scale), y - (45 * scale), TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(_texItem, x - (140 * scale), y - (45 * scale), TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font30", x, y - (164 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_341"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0);
        // Text is centred 85 scaled units right of centre to clear the icon on the left.
        TextureMgr.Instance.DrawFont("font20", x + (85 * scale), y - (98 * scale), questDesc, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0);

        ItemBase item = Singleton<ItemManager>.Instance.GetItem(_itemId);
        string itemName = string.Empty;
        if (item != null)
        {
            // A count above 1 adds a suffix, so 3 gives "Name x3"; a count of 1 or less shows the
            // name alone, and a missing item leaves the line empty.
            if (_itemCount > 1)
                itemName = string.Format("{0} x{1}", Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName), _itemCount);
            else
                itemName = string.Format("{0}", Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName));
        }

        TextureMgr.Instance.DrawFont("font20", x + (85 * scale), y - (48 * scale), itemName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0);

        string str = string.Empty;

        if (bInventory == true)
            str = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_195");
        else
            str = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_196");

        TextureMgr.Instance.DrawFont("font20", x, y + (78 * scale), str, Color.gray, TextureMgr.AlignOPT.CENTER_MID, 0);
        base.Draw(mat);
    }
}
