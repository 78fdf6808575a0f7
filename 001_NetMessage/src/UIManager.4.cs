using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Factories of the common screens: top and bottom menus, chat, effects, tool tips and the item
/// description shown under another screen.
/// </summary>
public partial class UIManager
{
    /// <summary>
    /// The top menu stays while screens change; it is created once and its buttons set again.
    /// </summary>
    public UI_TopMenu CreateTopMenu(bool initToggle, params UI_TopMenu.eTypeBtn[] btn)
    {
        UI_TopMenu topMenu = GetUIBase<UI_TopMenu>();
        if (topMenu == null)
            topMenu = Push<UI_TopMenu>("Common/TopMenu", false, false);

        topMenu.InitalizeBtn(initToggle, btn);
        return topMenu;
    }

    public UI_BottomMenu CreateBottomMenu(bool noChat, bool noHeart)
    {
        UI_BottomMenu bottomMenu = GetUIBase<UI_BottomMenu>();
        if (bottomMenu == null)
            bottomMenu = Push<UI_BottomMenu>("Common/BottomMenu", false, false);

        bottomMenu.InitalizeBtn(noChat, noHeart);
        return bottomMenu;
    }

    /// <summary>
    /// The chat window opens at the chat button, offset by pos.
    /// </summary>
    public UI_Chat_UGUI CreateChatBox(GameObject chatBtn, Vector3 pos)
    {
        UI_Chat_UGUI chat = GetUIBase<UI_Chat_UGUI>();
        if (chat == null)
            chat = Push<UI_Chat_UGUI>("Chat/Chat", false, false);

        if (chatBtn != null)
            chat.transform.position = chatBtn.transform.position + pos;
        return chat;
    }

    /// <summary>
    /// Effect screens are prefabs under Effect/ named after the effect.
    /// </summary>
    public T CreateEffect<T>(string effectName) where T : UIBase
    {
        return Push<T>("Effect/" + effectName, false, false);
    }

    public UI_FriendlyMatchCreateGamePopup CreateFriendlyMatch_CreateRoom(bool roomSetting)
    {
        UI_FriendlyMatchCreateGamePopup popup = Push<UI_FriendlyMatchCreateGamePopup>("Custom_Match/Friend_create_popup", false, false);
        popup.Init(roomSetting);
        return popup;
    }

    public UI_DailyBonus CreateDailyBonus(UI_DailyBonus.eDailyBonusType type)
    {
        UI_DailyBonus dailyBonus = Push<UI_DailyBonus>("LoginBonus/DailyBonus", false, false);
        dailyBonus.Initalize(type);
        return dailyBonus;
    }

    public UI_BoostMain CreateBoostPopup(gs.BOOST_TAP tap)
    {
        UI_BoostMain p = Push<UI_BoostMain>("Boost/BoostMain", false, false);
        if (p != null)
            p.SetTab(tap);
        return p;
    }

    /// <summary>
    /// The bubble is a child of parent at the world position pos (local with bLocalPos).
    /// </summary>
    public UIToolTipBubble CreateToolTipBubble(Transform parent, Vector3 pos, string text, bool autoFade = true, float delay = 5.0f, float duration = 3.0f, int fontSize = 18, bool bLocalPos = false)
    {
        GameObject go = CreateChild(parent, "Common/ToolTipBubble");
        if (bLocalPos)
            go.transform.localPosition = pos;
        else
            go.transform.position = pos;

        UIToolTipBubble bubble = go.GetComponent<UIToolTipBubble>();
        if (bubble == null)
            bubble = go.AddComponent<UIToolTipBubble>();

        bubble.OnShowToolTip(text, autoFade, delay, duration, fontSize);
        return bubble;
    }

    /// <summary>
    /// The description is a child of parent; bAlpha draws its background half transparent.
    /// </summary>
    public UI_ItemDecription CreateItemDesc(GameObject parent, ItemBase item, Vector3 pos, bool bAlpha = false)
    {
        DestroyItemDesc(parent);

        GameObject go = CreateChild(parent.transform, "Common/ItemDescription");
        UI_ItemDecription desc = go.GetComponent<UI_ItemDecription>();
        if (desc == null)
            desc = go.AddComponent<UI_ItemDecription>();

        desc.Init(item, pos);

        Image bg = go.GetComponent<Image>();
        if (bg != null)
        {
            Color color = bg.color;
            color.a = bAlpha ? 0.5f : 1f;
            bg.color = color;
        }
        return desc;
    }

    public void DestroyItemDesc(GameObject parent)
    {
        UI_ItemDecription[] descs = parent.GetComponentsInChildren<UI_ItemDecription>(true);
        for (int i = 0; i < descs.Length; ++i)
            Destroy(descs[i].gameObject);
    }

    public PackageShopMemberShipExPopup CreateMemberShipDesc(GameObject parent, VIPEffectData data, Vector3 pos)
    {
        DestroyMemberShipDesc(parent);

        GameObject go = CreateChild(parent.transform, "PackageShop/PackageShopMemberShipExPopup");
        PackageShopMemberShipExPopup desc = go.GetComponent<PackageShopMemberShipExPopup>();
        if (desc == null)
            desc = go.AddComponent<PackageShopMemberShipExPopup>();

        desc.Init(data, pos);
        return desc;
    }

    public void DestroyMemberShipDesc(GameObject parent)
    {
        PackageShopMemberShipExPopup[] descs = parent.GetComponentsInChildren<PackageShopMemberShipExPopup>(true);
        for (int i = 0; i < descs.Length; ++i)
            Destroy(descs[i].gameObject);
    }

    /// <summary>
    /// Instance of UIPrefab/prefabPath under parent, kept off the screen stack.
    /// </summary>
    private GameObject CreateChild(Transform parent, string prefabPath)
    {
        GameObject go;
        GameObject prefab = Resources.Load<GameObject>(PREFAB_PATH + prefabPath);
        if (prefab != null)
            go = Instantiate(prefab) as GameObject;
        else
            go = new GameObject();
        go.name = prefabPath.Substring(prefabPath.LastIndexOf('/') + 1);
        go.transform.SetParent(parent != null ? parent : RootCanvas.transform, false);
        return go;
    }
}
