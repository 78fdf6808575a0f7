/*
 * Shows a quest reward popup for an item given directly by id and count. Excute loads the icon and
 * looks up the item, and closes the control if no such item exists. For club and use items it
 * checks inventory room and stores the result in bInventory. That choice sets the confirm label,
 * the footer text and the flag passed to the confirm button. It also trims the quest text to the
 * column beside the icon. Draw lays out the frame, icon, text and name once QuestManager's reward
 * delay has passed.
 */
using UnityEngine;

public class UI_RewardItem : UI_RewardBase
{
    private int _questIndex = 0;
    private int _itemId = 0;
    private int _itemCount = 0;

    private TexInfo _texBg = null;
    private TexInfo _texItemBg = null;
    private TexInfo _texItem = null;

    /// <summary>
    /// Stays true unless Excute's inventory check for a club or use item returns false.
    /// </summary>
    private bool bInventory = true;
    /// <summary>
    /// Never assigned after initialisation here; the title comes from a localized key in Draw.
    /// </summary>
    private string _strQuestTitle = string.Empty;

    public UI_RewardItem(int itemId, int itemCount, int questIndex) : base(questIndex)
    {
        _itemId = itemId;
        _itemCount = itemCount;
        _questIndex = questIndex;
    }
    public override void Excute()
    {
        base.Excute();

        _texBg = TaiManager.Instance.GetInfo("ios_img_popup_result_bg");
        _texItemBg = TaiManager.Instance.GetInfo("ios_img_popup_result_itembg2");

        // 아이템 이미지
        string strItem = gs.gsString.GetItemTextureName(_itemId);
        _texItem = TaiManager.Instance.GetInfo(strItem);

        ItemBase item = Singleton<ItemManager>.Instance.GetItem(_itemId);
        // An unknown id logs an error and destroys the control before any buttons are created, so
        // the method stops here.
        if (item == null)
        {
            Debug.LogError("quest reward item none exist");
            DestroyCtrl();
            return;
        }

        // Only club and use item types are checked; the use check also takes the count, e.g. room
        // for 5 of item id. Other types keep bInventory true.
        if (item.m_eItemType == gs.ITEM_TYPE.ET_CLUB)
        {
            bInventory = CUtil.Instance.CheckClubInventoryCondition();
        }
        else if (item.m_eItemType == gs.ITEM_TYPE.ET_USE)
        {
            bInventory = CUtil.Instance.CheckUseInventoryCondition(item.m_iID, _itemCount);
        }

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

        // The width limit is 277 times SCALE in font20, e.g. 554 px at SCALE 2.
        string strReduce = CUtil.Instance.StringReduece("font20", questDesc, 277f * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.CENTER_MID, 0);
        // Marker characters '#' and '$' are removed only when the text was shortened, and the
        // result becomes the questDesc drawn below.
        if(strReduce != questDesc) {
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
        // Icon and frame are both centred 140 scaled units left and 45 up, so the icon sits inside
        // the frame.
        TextureMgr.Instance.DrawInfo(_texItemBg, x - (140 * scale), y - (45 * scale), TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(_texItem, x - (140 * scale), y - (45 * scale), TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font30", x, y - (164 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_341"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0);
        TextureMgr.Instance.DrawFont("font20", x + (85 * scale), y - (98 * scale), questDesc, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0);

        // The item is fetched again each frame; a null result simply leaves the name line blank.
        ItemBase item = Singleton<ItemManager>.Instance.GetItem(_itemId);
        string itemName = string.Empty;
        if (item != null)
        {
            // Counts above 1 get " x" and the count appended, e.g. "Name x4".
            if (_itemCount > 1)
                itemName = string.Format("{0} x{1}", Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName), _itemCount);
            else
                itemName = string.Format("{0}", Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName));
        }

        TextureMgr.Instance.DrawFont("font20", x + (85 * scale), y - (48 * scale), itemName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0);

        string str = string.Empty;

        // The footer key follows the same inventory result as the confirm label: 195 when there is
        // room, 196 otherwise.
        if (bInventory == true)
            str = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_195");
        else
            str = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_196");

        TextureMgr.Instance.DrawFont("font20", x, y + (78 * scale), str, Color.gray, TextureMgr.AlignOPT.CENTER_MID, 0);
        base.Draw(mat);
    }
}
