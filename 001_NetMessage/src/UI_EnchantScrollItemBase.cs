/*
 * Builds the cells of an item scroll list for enchant-style screens, plus a popup with item
 * details and two top-menu buttons. The base cell draws the item icon, rank, enchant level, option
 * grade and new mark, then calls the virtual DrawSelect so each subclass can paint its own
 * selection state on top. The Enchant, Compose, ItemSkill and Combine subclasses each apply their
 * own click rules to the shared EnchantManager state (MainItem and MaterialItems), then ask
 * UI_EnchantLeftBoarder.m_CurrentGui to refresh or reset its effect. Pressing a cell and dragging
 * after 0.7 seconds opens UI_ItemDetailView. That popup shows a 3D model through
 * ItemModelingViewManager and removes the model when it is closed or destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using gs;

/// <summary>
/// Base list cell. It passes the same texture name as both the normal and the pressed image, and
/// uses the EH_ITEM_ENCHANT_INFOWINDOW event type.
/// </summary>
public class UI_EnchantScrollItemBase : Gui2ImgScrollBtn
{
    /// <summary>
    /// The item this cell shows. Draw returns early when it is null, but DrawSelect, ClickAction
    /// and the drag popup read it directly, so those paths need it to be set.
    /// </summary>
    protected InvenEquipmentItem m_ItemBase = null;
    protected int m_ItemRank;

    private TexInfo m_SkillTex; // 스킬 숙련도 별 이미지
    protected TexInfo m_MainSelectTex; //이펙트트의 기준 아이템으로 선택한 견본
    protected TexInfo m_ItemNoneTex;    //선택한 견본과 부착이 불가능할 때
    protected TexInfo m_LockTex;        //잠금상태
    protected TexInfo m_BaseBG;         //바탕
    protected TexInfo mNewMark;         //New 마크
    protected TexInfo mEquipTex;        //이미 장착중인 아이템표시

    /// <summary>
    /// Set once in Initalize from InvenManager. It is not re-read while drawing, so it keeps the
    /// equip state from the time the cell was built.
    /// </summary>
    protected bool IsEquip = false;      //장착중인 아이템인가


    /// <summary>
    /// A deadline in Time.realtimeSinceStartup seconds. A drag only opens the detail popup once the
    /// clock passes this value, and onTap_1 resets it on every new press.
    /// </summary>
    float  mCheckTime = 0f;
    /// <summary>
    /// Marks that the detail popup was already opened during the current press. It stops a second
    /// popup and makes touch-up skip the normal click handling.
    /// </summary>
    bool   mShowInfo = false;

    public UI_EnchantScrollItemBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        InvenEquipmentItem itembase) :
        base(parent, "ios_enchant_r_item", "ios_enchant_r_item", alignOpt, marginx, marginy,
        ConstEHeader.EHTYPE.EH_ITEM_ENCHANT_INFOWINDOW, 0)
    {

        // The item must be stored before Initalize, because Initalize passes m_ItemBase to
        // IsEquipItem.
        m_ItemBase = itembase;

        // A virtual call made from the base constructor. Subclass overrides run before their own
        // constructor bodies, which are empty here, so the overrides may only depend on fields
        // that are already set.
        Initalize();
    }

    protected virtual void Initalize()
    {
        // Kept in a field so the ItemSkill cell can swap its button image back to this default
        // background.
        m_BaseBG = TaiManager.Instance.GetInfo("ios_enchant_r_item");
        m_SkillTex = TaiManager.Instance.GetTexInfo("skillful_basic_star");
        m_MainSelectTex = TaiManager.Instance.GetTexInfo("ios_enchant_r_item_select");
        m_LockTex = TaiManager.Instance.GetTexInfo("ios_enchant_r_item_lock");
        m_ItemNoneTex = TaiManager.Instance.GetInfo("ios_enchant_r_item_non");
        mNewMark = TaiManager.Instance.GetInfo("ios_img_push_small");
        mEquipTex = TaiManager.Instance.GetInfo("ios_enchant_r_item_equip");

        IsEquip = Singleton<InvenManager>.Instance.IsEquipItem(m_ItemBase);
    }

    public override void Draw(Material mat)
    {
        // The base button draws its background first. Everything below is drawn later, so it
        // appears on top of that background.
        base.Draw(mat);

        if (m_ItemBase == null)
        {
            return;
        }

        // The icon texture is looked up by item ID on every frame. When the lookup returns null,
        // the icon is skipped and the rest of the cell is still drawn.
        string itemName = gsString.GetItemTextureName(m_ItemBase.m_iItemID);
        TexInfo itemTex = TaiManager.Instance.GetInfo(itemName);
        if (itemTex != null)
        {
            // The icon is centred 50 scaled units in from the cell's top-left corner, at 0.9
            // scale.
            TextureMgr.Instance.DrawInfo(itemTex, new Vector2(mRect.x + 50 * SCALE, mRect.y + 50 * SCALE), new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        // DrawItemInfo runs before DrawSelect, so subclass overlays such as lock, equip and
        // selection cover the rank and enchant badges.
        DrawItemInfo();
        DrawSelect();
    }

    public void DrawItemInfo()
    {
        bool isEquip = false;

        switch (m_ItemBase.m_ItemType)
        {
            case NetMessage.eITEM_TYPE.eITEM_TYPE_CLUB:
                isEquip = Singleton<InvenManager>.Instance.IsEquipClub(m_ItemBase.m_shInvenIndex);
                break;

            case NetMessage.eITEM_TYPE.eITEM_TYPE_GOLF_BAG:
                isEquip = Singleton<InvenManager>.Instance.IsEquipGolfBag(m_ItemBase.m_shInvenIndex);
                break;

            case NetMessage.eITEM_TYPE.eITEM_TYPE_COVER:
                isEquip = Singleton<InvenManager>.Instance.IsEquipCover(m_ItemBase.m_shInvenIndex);
                break;
        }

        // The rank byte comes from the equipped-inventory data and is cast to eITEM_RANK inside
        // DrawRankImg.
        DrawRankImg(m_ItemBase.m_EquipInven.itemRank);
        DrawEnchantNum(m_ItemBase.m_EquipInven.enchantInfo.enchantLevel);

        // Only the first option slot is read, so the option array must have at least one entry.
        // When no compose option matches its currentIndex, optionData is null and no grade badge
        // is drawn.
        ComposeOptionList optionData = Singleton<EnchantManager>.Instance.GetComposeOption(m_ItemBase.m_ItemType, 
            m_ItemBase.m_EquipInven.option[0].currentIndex);
        if (optionData != null)
        {
            DrawOption(optionData.mOptionGrade);
        }

        // The new mark sits in the top-right corner. It goes away after the first click, because
        // ClickAction clears m_bNew.
        if (m_ItemBase.m_bNew)
        {
            TextureMgr.Instance.DrawInfo(mNewMark, new Vector2(mRect.xMax, mRect.y), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
        }
    }

    /// <summary>
    /// An empty hook for subclasses. It runs last in Draw, so whatever it draws is the top layer of
    /// the cell.
    /// </summary>
    protected virtual void DrawSelect()
    {

    }

    protected virtual void DrawRankImg(byte nRank)
    {
        // The grade image is placed 84 scaled units to the left of the cell's right edge, at the
        // same 50-unit height as the icon centre.
        TextureMgr.Instance.DrawItemGrade(mRect.x + mRect.width + (-84 * SCALE), mRect.y + 50 * SCALE, (NetMessage.eITEM_RANK)nRank, new Vector2(0.8f, 0.8f));
    }

    protected virtual void DrawEnchantNum(int nEnchantNum)
    {
        // A level of zero or less draws nothing. For example, a level of 3 draws "+3",
        // right-aligned 110 scaled units from the left edge.
        if (nEnchantNum <= 0)
        {
            return;
        }

        string strEnchant = "+" + nEnchantNum.ToString();
        TextureMgr.Instance.DrawFont("font28ItemGrade", mRect.x + 110 * SCALE, mRect.y + 3 * SCALE, strEnchant, Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
    }

    protected virtual void DrawOption(int optionGrade)
    {
        // Grades of zero or below draw no badge. A positive grade is cast to eComposeOptionGrade
        // and drawn at 0.9 scale in the top-right corner.
        if (optionGrade > 0)
        {
            TextureMgr.Instance.DrawInfo(EnchantManager.GetGradeTexRound((EnchantManager.eComposeOptionGrade)optionGrade), mRect.xMax, mRect.yMin,
                new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
        }

    }

    /// <summary>
    /// Every subclass calls this with itemLock == 1, so any other lock value counts as unlocked.
    /// </summary>
    protected virtual void DrawLock(bool IsLock)
    {
        if (IsLock)
        {
            TextureMgr.Instance.DrawInfo(m_LockTex, mRect.center, TextureMgr.AlignOPT.CENTER_MID);
        }
    }
    // 드래그 시 정보 표시
    public override bool onTap_1(Vector2 position)
    {
        // Each press sets the deadline 0.7 seconds ahead. For example, a press at 12.0 s lets a
        // drag open the popup from 12.7 s onward. The press also clears the popup flag from the
        // previous press.
        mCheckTime = Time.realtimeSinceStartup + 0.7f;
        mShowInfo = false;
        return base.onTap_1(position);
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        // When the popup opened during this press, the release returns false without the base
        // touch-up handling. This keeps the release from also counting as a click on the cell.
        if (mShowInfo == true)
        {
            return false;
        }
        return base.onTouchUp_1(position);
    }

    public override bool onDrag_1(Gesture_1drag h)
    {
        // The popup opens at most once per press. Drags before the deadline, or after the popup is
        // already open, only go to the base drag handling.
        if (mShowInfo == false && mCheckTime <= Time.realtimeSinceStartup)
        {
            // The popup attaches itself to the GUI canvas in its constructor, so no reference to
            // it is kept here.
            new UI_ItemDetailView(GuiManager.Instance.Canvas, m_ItemBase);
            mShowInfo = true;
        }

        return base.onDrag_1(h);
    }

    public override void ClickAction()
    {
        // NEW! 태그 있는 아이템 클릭 시, 플래그 제거
        if (m_ItemBase.m_bNew == true)
        {
            // Clearing the flag here removes the new mark on the next frame. Each subclass calls
            // base.ClickAction first, so this happens even when its own checks later reject the
            // click.
            m_ItemBase.m_bNew = false;
        }
        base.ClickAction();        
    }

}

/// <summary>
/// Enchant mode uses a single selection. A click makes this item EnchantManager.MainItem, and a
/// second click on it clears the selection.
/// </summary>
public class UI_EnchantScrollItem_Enchant : UI_EnchantScrollItemBase
{
    public UI_EnchantScrollItem_Enchant(GuiControl parent, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, InvenEquipmentItem itembase) : 
        base(parent, alignOpt, marginx, marginy, itembase)
    {

    }

    protected override void DrawSelect()
    {
        // The lock overlay goes first, then the equip overlay, then the selection frame. The frame
        // can be drawn over both.
        DrawLock(m_ItemBase.m_EquipInven.itemLock == 1);

        if (IsEquip)
        {
            TextureMgr.Instance.DrawInfo(mEquipTex, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2220", false),
                new Color(1.0f, 0.91f, 0.52f),
                TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        }

        // The comparison is by reference, so only the exact inventory object stored as MainItem
        // shows the frame.
        if (Singleton<EnchantManager>.Instance.MainItem == m_ItemBase)
        {
            TextureMgr.Instance.DrawInfo(m_MainSelectTex, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        }
    }

    public override void ClickAction()
    {
        base.ClickAction();

        // Clicking the item that is already selected only clears MainItem. Choosing a different
        // item replaces the selection and resets the left panel's effect.
        if (Singleton<EnchantManager>.Instance.MainItem == m_ItemBase)
        {
            Singleton<EnchantManager>.Instance.MainItem = null;
        }
        else
        {
            Singleton<EnchantManager>.Instance.MainItem = m_ItemBase;

            UI_EnchantLeftBoarder.m_CurrentGui.InitEffect();
        }
    }

}

/// <summary>
/// Compose mode: the first click picks the main item, and later clicks add or remove material items
/// of the same type. Clicking the main item again clears both.
/// </summary>
public class UI_EnchantScrollItem_Compose  : UI_EnchantScrollItemBase
{
	private TexInfo m_ComposeMaterialTex;
    public UI_EnchantScrollItem_Compose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, InvenEquipmentItem itembase)
        : base(parent, alignOpt, marginx, marginy, itembase)
    {

    }

    /// <summary>
    /// Calls the base Initalize first so the shared textures and IsEquip are loaded, then adds the
    /// main-item background.
    /// </summary>
    protected override void Initalize()
    {
        base.Initalize();
        m_ComposeMaterialTex = TaiManager.Instance.GetInfo("ios_enchant_base_item");
    }

    protected override void DrawSelect()
    {
        DrawLock(m_ItemBase.m_EquipInven.itemLock == 1);

        // 부착아이템과 형식이 다르므로 못함
        if (Singleton<EnchantManager>.Instance.MainItem != null && Singleton<EnchantManager>.Instance.MainItem.m_ItemType != m_ItemBase.m_ItemType)
        {
            TextureMgr.Instance.DrawInfo(m_ItemNoneTex, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        }

        // 견본
        if (Singleton<EnchantManager>.Instance.MainItem == m_ItemBase)
        {
            TextureMgr.Instance.DrawInfo(m_ComposeMaterialTex, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2169", false),
                new Color(0.72f, 0.9f, 0.04f),
                TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        }
        // 재료
        else if (Singleton<EnchantManager>.Instance.MaterialItems.Contains(m_ItemBase))
        {
            TextureMgr.Instance.DrawInfo(m_MainSelectTex, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        }
        // 장비 여부
        else if (IsEquip)
        {
            TextureMgr.Instance.DrawInfo(mEquipTex, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2220", false),
                new Color(1.0f, 0.91f, 0.52f),
                TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        }
    }

    public override void ClickAction()
    {
        base.ClickAction();

        // With no main item set, this item becomes the main item without the equip, type or lock
        // checks that apply to materials.
        if (Singleton<EnchantManager>.Instance.MainItem == null)
        {
            Singleton<EnchantManager>.Instance.MainItem = m_ItemBase;
        }
        else if(Singleton<EnchantManager>.Instance.MainItem == m_ItemBase)
        {
            // Deselecting the main item also clears every chosen material, because materials only
            // have meaning against a main item.
            Singleton<EnchantManager>.Instance.MainItem = null;
            Singleton<EnchantManager>.Instance.MaterialItems.Clear();

            UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
        }
        else
        {
            // The material checks run in a fixed order: equipped, then type mismatch, then locked.
            // Each failure shows its own message and leaves the material list unchanged.
            if (Singleton<InvenManager>.Instance.IsEquipItem(m_ItemBase))
            {
                new UI_MessageBoxOK(
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2214", false), 
                    ConstEHeader.EHTYPE.EH_ITEM_ENCHANT_INFOWINDOW, false, false, 100);
                return;
            }

            if (Singleton<EnchantManager>.Instance.MainItem.m_ItemType != m_ItemBase.m_ItemType)
            {   // 형식이 다르므로 못함
                new UI_MessageBoxOK(
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2151", false),
                    ConstEHeader.EHTYPE.EH_ITEM_ENCHANT_INFOWINDOW, false, false, 100);
                return;
            }

            if (m_ItemBase.m_EquipInven.itemLock == 1)
            {
                new UI_MessageBoxOK(
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2176", false), 
                    ConstEHeader.EHTYPE.EH_ITEM_ENCHANT_INFOWINDOW, false, false, 100);
                return;
            }

            // A material click is a toggle. A listed item is removed. An unlisted item is added
            // only while the count is below MAX_MATERIAL_COUNT, so at the cap the click does
            // nothing and shows no message.
            if (Singleton<EnchantManager>.Instance.MaterialItems.Contains(m_ItemBase))
            {
                Singleton<EnchantManager>.Instance.MaterialItems.Remove(m_ItemBase);
                UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
            }
            else if (Singleton<EnchantManager>.Instance.MaterialItems.Count < UI_EnchantLeftBoarder.m_CurrentGui.MAX_MATERIAL_COUNT)
            {
                Singleton<EnchantManager>.Instance.MaterialItems.Add(m_ItemBase);
                UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
            }   
        }
    }
}

/// <summary>
/// ItemSkill mode follows the Compose flow without the type check. It swaps the cell background
/// once a main item exists and shows each material's order number.
/// </summary>
public class UI_EnchantScrollItem_ItemSkill : UI_EnchantScrollItemBase
{					 
    TexInfo m_MaterialBaseBG;		//재료 바탕
    TexInfo m_ItemSkillUpMainTex;   //업그레이드 기준 이미지.	스킬업 기준에서 문구가 바뀌므로.
    TexInfo m_ItemSkillupMaterialTex; //몇차 재료인지 표시하는 바탕화면.

    public UI_EnchantScrollItem_ItemSkill(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, InvenEquipmentItem itembase)
        : base(parent, alignOpt, marginx, marginy, itembase)
    {

    }

    protected override void Initalize()
    {
        base.Initalize();
        m_MaterialBaseBG = TaiManager.Instance.GetInfo("ios_itemskill_r_item");
        m_ItemSkillUpMainTex = TaiManager.Instance.GetInfo("ios_itemskill_base_item");
        m_ItemSkillupMaterialTex = TaiManager.Instance.GetInfo("ios_itemskill_base_number");
    }

    /// <summary>
    /// The button images are swapped before base.Draw because the base draws mImageName. While
    /// another item is the main item, every other cell uses the material background. Otherwise
    /// cells use the default background.
    /// </summary>
    public override void Draw(Material mat)
    {
        // NormalBTN 이미지 조작을 위해 Override
        if (Singleton<EnchantManager>.Instance.MainItem != null && Singleton<EnchantManager>.Instance.MainItem != m_ItemBase)
        {
            mImageName = m_MaterialBaseBG;
            mDownImageName = m_MaterialBaseBG;
        }
        else
        {
            mImageName = m_BaseBG;
            mDownImageName = m_BaseBG;
        }

        base.Draw(mat);
    }

    protected override void DrawSelect()
    {
        DrawLock(m_ItemBase.m_EquipInven.itemLock == 1);

        // 기준 아이템
        if (Singleton<EnchantManager>.Instance.MainItem == m_ItemBase)
        {			
            TextureMgr.Instance.DrawInfo(m_ItemSkillUpMainTex, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2174", false),
                new Color(0.72f, 0.9f, 0.04f),
                TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        }
        // 재료 아이템
        else if (Singleton<EnchantManager>.Instance.MaterialItems.Contains(m_ItemBase))
        {
			// FindIndex plus 1 gives a 1-based position. For example, the third material added
			// shows "3". Removing an earlier material shifts the later numbers down by one.
			int SelectIndex = Singleton<EnchantManager>.Instance.MaterialItems.FindIndex(rx => rx == m_ItemBase) + 1;

            // The number badge is centred at the icon position, 50 scaled units in, and covers the
            // item icon. The digit sits 4 units lower and is drawn at 0.81 scale.
            TextureMgr.Instance.DrawInfo(m_ItemSkillupMaterialTex, new Vector2(mRect.x + 50*SCALE, mRect.y + 50*SCALE), TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font55", mRect.x + 50 * SCALE, mRect.y + 54 * SCALE, string.Format("{0}", SelectIndex), 
                gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.81f);
        }
        // 장비 여부
        else if (IsEquip)
        {
            TextureMgr.Instance.DrawInfo(mEquipTex, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2220", false),
                new Color(1.0f, 0.91f, 0.52f),
                TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        }
    }

    /// <summary>
    /// The same three-state click flow as Compose, without the type-mismatch check, so any item
    /// type can be a material.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();

        if (Singleton<EnchantManager>.Instance.MainItem == null)
        {
            Singleton<EnchantManager>.Instance.MainItem = m_ItemBase;
        }
        else if (Singleton<EnchantManager>.Instance.MainItem == m_ItemBase)
        {
            Singleton<EnchantManager>.Instance.MainItem = null;
            Singleton<EnchantManager>.Instance.MaterialItems.Clear();

            UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
        }
        else
        {
            // The equipped check comes before the lock check, so an item that is both equipped and
            // locked shows the equipped message.
            if (Singleton<InvenManager>.Instance.IsEquipItem(m_ItemBase))
            {
                new UI_MessageBoxOK(
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2214", false),
                    ConstEHeader.EHTYPE.EH_ITEM_ENCHANT_INFOWINDOW, false, false, 100);
                return;
            }

            if (m_ItemBase.m_EquipInven.itemLock == 1)
            {
                new UI_MessageBoxOK(
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2176", false),
                    ConstEHeader.EHTYPE.EH_ITEM_ENCHANT_INFOWINDOW, false, false, 100);
                return;
            }

            if (Singleton<EnchantManager>.Instance.MaterialItems.Contains(m_ItemBase))
            {
                Singleton<EnchantManager>.Instance.MaterialItems.Remove(m_ItemBase);
                UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
            }
            else if (Singleton<EnchantManager>.Instance.MaterialItems.Count < UI_EnchantLeftBoarder.m_CurrentGui.MAX_MATERIAL_COUNT)
            {
                Singleton<EnchantManager>.Instance.MaterialItems.Add(m_ItemBase);
                UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
            }
        }
    }
}

/// <summary>
/// Combine mode has no main item. Clicks only add or remove items in EnchantManager.MaterialItems.
/// </summary>
public class UI_EnchantScrollItem_Combine : UI_EnchantScrollItemBase
{
    public UI_EnchantScrollItem_Combine(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, InvenEquipmentItem itembase)
        : base(parent, alignOpt, marginx, marginy, itembase)
    {

    }

    protected override void DrawSelect()
    {
        DrawLock(m_ItemBase.m_EquipInven.itemLock == 1);

        // 예외처리 아이템
        ExceptionItemInfo exceptionItem = null;
        // The exception info filled in through the ref parameter is not used here. Only the
        // boolean result decides whether the "cannot use" overlay is drawn.
        if (Singleton<EnchantManager>.Instance.IsCombineExceptionItem(m_ItemBase.m_iItemID, ref exceptionItem))
        {
            TextureMgr.Instance.DrawInfo(m_ItemNoneTex, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        }

        // 장비 여부
        if (IsEquip)
        {
            TextureMgr.Instance.DrawInfo(mEquipTex, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2220", false),
                new Color(1.0f, 0.91f, 0.52f),
                TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        }

        // 재료 아이템
        if (Singleton<EnchantManager>.Instance.MaterialItems.Contains(m_ItemBase))
        {
            TextureMgr.Instance.DrawInfo(m_MainSelectTex, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        }
    }

    public override void ClickAction()
    {
        base.ClickAction();

        // The check order is: equipped (message), CheckCombineMaterial (returns with no message
        // from this method), locked (message), then the material toggle with the
        // MAX_MATERIAL_COUNT cap.
        if (Singleton<InvenManager>.Instance.IsEquipItem(m_ItemBase))
        {
            new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2214", false), ConstEHeader.EHTYPE.EH_ITEM_ENCHANT_INFOWINDOW, false, false, 100);
            return;
        }

        if (!Singleton<EnchantManager>.Instance.CheckCombineMaterial(m_ItemBase))
        {
            return;
        }

        if (m_ItemBase.m_EquipInven.itemLock == 1)
        {
            new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2176", false), ConstEHeader.EHTYPE.EH_ITEM_ENCHANT_INFOWINDOW, false, false, 100);
            return;
        }

        if (Singleton<EnchantManager>.Instance.MaterialItems.Contains(m_ItemBase))
        {
            Singleton<EnchantManager>.Instance.MaterialItems.Remove(m_ItemBase);
            UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
        }
        else if (Singleton<EnchantManager>.Instance.MaterialItems.Count < UI_EnchantLeftBoarder.m_CurrentGui.MAX_MATERIAL_COUNT)
        {
            Singleton<EnchantManager>.Instance.MaterialItems.Add(m_ItemBase);
            UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
        }
    }
}

/// <summary>
/// A full-screen detail popup for one item. It shows a 3D model of clubs and golf bags, and for
/// covers it draws the flat icon instead, plus the item's rank, name, abilities, option, enchant
/// values and skill text.
/// </summary>
public class UI_ItemDetailView : GuiControl
{
    InvenEquipmentItem m_Item;
    TexInfo m_TexBG;

    Gui2ImgBtn2 mClose;

    TexInfo mItemTex;

    TexInfo mLeftTop;
    TexInfo mRightBottom;
    TexInfo mTypeTex;

    string mstrEnchant;
    string mstrEnchantTry;
    string mstrItemskill;

    string mStrSkillTex = string.Empty;
    TexInfo mSkilltex;

    public UI_ItemDetailView(GuiControl parent, InvenEquipmentItem item)
    {
        // The control covers the whole screen, adjusted through TextureMgr.AdjRect, so every
        // layout offset below is measured from this full-screen rectangle.
        OriginalInfo origin = TextureMgr.AdjRect( new Rect( 0, 0, Screen.width, Screen.height )); 
		Init(parent,origin);
        m_TexBG = TaiManager.Instance.GetInfo("ios_enchant_r_item_info");

        m_Item = item;

        // The "OnClose" argument is the event string that RunEvent matches to close the popup.
        mClose = new Gui2ImgBtn2(this, "ios_btn_popup_close_03", "ios_btn_popup_close_03_click", 
            TextureMgr.AlignOPT.CENTER_TOP, 100, 70, "OnClose", string.Empty, Color.white, 0);

        string itemName = gsString.GetItemTextureName(m_Item.m_iItemID);
        mItemTex = TaiManager.Instance.GetInfo(itemName);
        mstrEnchant = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2205", false);
        // Fills the localized template with the current and the maximum enchant level. The text is
        // built once here, so it does not change while the popup is open.
        mstrEnchantTry = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2546", false), m_Item.m_EquipInven.enchantInfo.enchantLevel, m_Item.m_EquipInven.enchantInfo.enchantLevelMax);
        mstrItemskill = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1534", false);


        // The model viewport is set before any model is shown. Its corners are placed relative to
        // the popup's centre and top, to the left of the text column.
        SingletonMonoBehaviour<ItemModelingViewManager>.Instance.SetRect(mRect.center.x -222 * SCALE, mRect.y + 189 * SCALE, mRect.center.x -21 * SCALE, mRect.y + 426 * SCALE);
        switch(item.m_ItemType)
        {
            case NetMessage.eITEM_TYPE.eITEM_TYPE_CLUB:
                // The `as` casts rely on the item's runtime class matching its m_ItemType. Clubs
                // and bags each get their own model position offset.
                InvenClubItem club = item as InvenClubItem;
                SingletonMonoBehaviour<ItemModelingViewManager>.Instance.ShowClub(club.m_ItemBase.m_iMeshIndex, new Vector3(0.1f, 0.4f, 3), club.m_ItemBase.m_iTextureIndex);
                break;
            case NetMessage.eITEM_TYPE.eITEM_TYPE_GOLF_BAG:
                InvenGolfBagItem bag = item as InvenGolfBagItem;
                SingletonMonoBehaviour<ItemModelingViewManager>.Instance.ShowGolfBag(bag.m_ItemBase.m_iMeshIndex, new Vector3(0.0f, -0.7f, 3), bag.m_ItemBase.m_iTextureIndex);
                break;
            // Covers get no model. Draw shows their 2D icon at 1.3 scale instead.
            case NetMessage.eITEM_TYPE.eITEM_TYPE_COVER:
                InvenCoverItem cover = item as InvenCoverItem;
                break;
        }

        mLeftTop = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
        mRightBottom = TaiManager.Instance.GetInfo("ios_img_main_chancemark");

        mTypeTex = GetTypeIcon();
    }

    public override void Draw(Material mat)
    {
        // Dims the whole screen with 20% black behind the panel. The panel is drawn before the
        // base control, so the close button appears on top.
        TextureMgr.Instance.DrawSolidRect( new Rect(0f,0f,(float)Screen.width,(float)Screen.height), new Color(0.0f, 0.0f, 0.0f, 0.2f) );
        TextureMgr.Instance.DrawInfo(m_TexBG, mRect.center.x - 120 * SCALE, mRect.y + 329 * SCALE, TextureMgr.AlignOPT.CENTER_MID);

        base.Draw(mat);

        if (m_Item != null)
        {
            if (m_Item.m_ItemType == NetMessage.eITEM_TYPE.eITEM_TYPE_COVER)
            {
                TextureMgr.Instance.DrawInfo(mItemTex, new Vector2(mRect.center.x - 108 * SCALE, mRect.y + 306 * SCALE),
                    new Vector2(1.3f, 1.3f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            }
            TextureMgr.Instance.DrawInfo(mTypeTex, new Vector2(mRect.center.x - 330 * SCALE, mRect.y + 147 * SCALE), TextureMgr.AlignOPT.LEFT_MID);

            TextureMgr.Instance.DrawItemGrade(mRect.center.x - 245 * SCALE, mRect.y + 123 * SCALE, (NetMessage.eITEM_RANK)m_Item.m_EquipInven.itemRank);
            TextureMgr.Instance.DrawFont("font30", mRect.center.x - 245 * SCALE, mRect.y + 157 * SCALE,
                Singleton<LocalizedMgr>.Instance.GetLocalText(m_Item.m_Item.m_strName, false),
                Color.white, TextureMgr.AlignOPT.LEFT_TOP);

            // Item ability
            TextureMgr.Instance.DrawAbilityColum(mRect.center.x - 327 * SCALE, mRect.y + 204 * SCALE, m_Item.GetAbility(), Color.black, 0.1f, true, 0.9f, 0.9f);

            {
                // Uses the same compose-option lookup as the list cell. The rectangle returned for
                // the title text is used to place the grade icon 20 units to its left.
                ComposeOptionList optionData = Singleton<EnchantManager>.Instance.GetComposeOption(m_Item.m_ItemType, m_Item.m_EquipInven.option[0].currentIndex);
                if (optionData != null)
                {
                    Rect textRect = TextureMgr.Instance.DrawFont("font20", mRect.center.x - 296 * SCALE, mRect.y + 409 * SCALE,
                        Singleton<LocalizedMgr>.Instance.GetLocalText(optionData.mTitleKey, false),
                        Color.white, TextureMgr.AlignOPT.LEFT_MID);
                    TextureMgr.Instance.DrawInfo(EnchantManager.GetGradeTex((EnchantManager.eComposeOptionGrade)optionData.mOptionGrade),
                        textRect.x - 20 * SCALE, textRect.center.y - 10 * SCALE,
                        new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                }
            }

            TextureMgr.Instance.DrawFont( "font20", mRect.center.x - 320 * SCALE, mRect.y + 447 * SCALE, mstrEnchant, Color.white, TextureMgr.AlignOPT.LEFT_MID );
            // Shows the raw enchant level with a "+" prefix, right-aligned. Unlike the list cell,
            // it also shows "+0" for a level of zero.
            TextureMgr.Instance.DrawFont("font30", mRect.center.x + 88 * SCALE, mRect.y + 448 * SCALE,
                string.Format("+{0}", m_Item.m_EquipInven.enchantInfo.enchantLevel), gsColor.Orange, TextureMgr.AlignOPT.RIGHT_MID);

            TextureMgr.Instance.DrawFont("font20", mRect.center.x - 320 * SCALE, mRect.y + 478 * SCALE, mstrEnchantTry, Color.white, TextureMgr.AlignOPT.LEFT_MID);

            // 아이템 스킬
            TextureMgr.Instance.DrawFont("font20", mRect.center.x - 320 * SCALE, mRect.y + 520 * SCALE, mstrItemskill, Color.white, TextureMgr.AlignOPT.LEFT_MID);
            // The skill icon and text are drawn only when the skill string is non-empty. The skill
            // label itself is always drawn.
            if (!string.IsNullOrEmpty(mStrSkillTex))
            {
                TextureMgr.Instance.DrawInfo(mSkilltex, mRect.center.x + 41 * SCALE, mRect.y + 508 * SCALE, new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                TextureMgr.Instance.DrawFont("font20", mRect.center.x + 86 * SCALE, mRect.y + 525*SCALE, mStrSkillTex, Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
            }
        }
    }

    /// <summary>
    /// Maps the item type to its type icon. Any other type returns null.
    /// </summary>
    TexInfo GetTypeIcon()
    {
        TexInfo returnTexInfo = null;

        switch (m_Item.m_ItemType)
        {
            case NetMessage.eITEM_TYPE.eITEM_TYPE_CLUB:
                returnTexInfo = TaiManager.Instance.GetInfo("ios_enchant_select_02_btn");
                break;
            case NetMessage.eITEM_TYPE.eITEM_TYPE_GOLF_BAG:
                returnTexInfo = TaiManager.Instance.GetInfo("ios_enchant_select_03_btn");
                break;
            case NetMessage.eITEM_TYPE.eITEM_TYPE_COVER:
                returnTexInfo = TaiManager.Instance.GetInfo("ios_enchant_select_04_btn");
                break;
        }

        return returnTexInfo;
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        base.RunEvent(sender, args);

        // Only the close button's "OnClose" event closes the popup. It removes the model first,
        // then destroys this control.
        if (sender == mClose)
        {
            if (args.CompareTo("OnClose") == 0)
            {
                SingletonMonoBehaviour<ItemModelingViewManager>.Instance.DestoryModeling();
                Destroy(false);
            }
        }
    }

    /// <summary>
    /// Removes the model on every destroy path, not only the close button, so a model is not left
    /// behind when the popup is torn down by other means.
    /// </summary>
    public override void onDestroy()
    {
        SingletonMonoBehaviour<ItemModelingViewManager>.Instance.DestoryModeling();
        base.onDestroy();
    }
}

/// <summary>
/// A top-menu button that sends EH_FREEMODE_CLICK to the scene manager. It does not call
/// base.ClickAction and only acts while the inherited mClicked flag is false.
/// </summary>
public class UI_EventMatchMapBtn : UI_MainMenuTopBtn
{
    public UI_EventMatchMapBtn(GuiControl parent, string btnName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType) :
        base(parent, "ios_icon_tourschedule_normal", "ios_icon_tourschedule_click", btnName, alignOpt, marginx, marginy, eType)
    {
    }

    public override void ClickAction()
    {
        if (mClicked == false)
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_FREEMODE_CLICK, "aaavvv");
        }
    }
}

/// <summary>
/// Works the same way as the map button and uses the same textures, but sends EH_EVENTMATCH_CLICK
/// with the same argument string.
/// </summary>
public class UI_EventMatchScheduleBtn : UI_MainMenuTopBtn
{
    public UI_EventMatchScheduleBtn(GuiControl parent, string btnName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType) :
        base(parent, "ios_icon_tourschedule_normal", "ios_icon_tourschedule_click", btnName, alignOpt, marginx, marginy, eType)
    {
    }

    public override void ClickAction()
    {
        if (mClicked == false)
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_EVENTMATCH_CLICK, "aaavvv");
        }
    }
}
