/*
 * Draws a tour trial reward slot and a popup with item details. UI_TourTrialRewardItemBtn paints
 * the slot each frame: a currency icon with its amount, or an item icon with an optional count
 * label, and optionally a participation badge. Clicking an item-type slot builds a
 * UI_TrialResultItemInfo from the item that mValue looks up. The popup spans the whole screen,
 * caches its textures, ability values and grade-slot rows in its constructor, and lays them out
 * inside a centered balloon in Draw. Any tap destroys it.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class UI_TourTrialRewardItemBtn : Gui2ImgTextBtn
{
    // Trial Stage Reward
    gs.TOUR_REWARD_TYPE mType;
    /// <summary>
    /// For every type other than the four currencies, this is used as the item id: it picks the
    /// icon texture and the item the popup shows.
    /// </summary>
    int mValue;                 // Reward에서 가져옴
    /// <summary>
    /// Currencies draw this as a plain number under the icon. Items get an "x" label only when it
    /// is not exactly 1.
    /// </summary>
    int mAmount;
    Vector2 m_kItemScale = new Vector2(1.0f, 1.0f);
    Vector2 m_kItemCountScale = new Vector2(0.7f, 0.7f);
    /// <summary>
    /// Used for the star and heart icons. The GP and chip icons draw at Vector2.one.
    /// </summary>
    Vector2 m_kGPScale = new Vector2(0.8f, 0.8f);
    /// <summary>
    /// The badge is skipped whenever Draw returns early because a reward texture is missing.
    /// </summary>
    bool m_bParticipation;            // 참여 설명 그림 출력

    public UI_TourTrialRewardItemBtn(GuiControl parent, gs.TOUR_REWARD_TYPE eType, int iValue, int iCount,
                                    float marginx, float marginy, bool bParticipation)
            : base(parent, "tour_itembg", "tour_itembg", string.Empty, "font30", Color.black,
            TextureMgr.AlignOPT.LEFT_MID, marginx, marginy, ConstEHeader.EHTYPE.ARMY, 0.8f, false)
    {
        // The button rect is centered in the parent, shifted by the margins and sized by the base
        // image. Init then applies it.
        OriginalInfo org = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID,
                                              marginx, marginy, mImageName.Width, mImageName.Height);
        Init(parent, org);

        mType = eType;
        mValue = iValue;
        mAmount = iCount;
        m_bParticipation = bParticipation;
    }

    public override void Draw(Material mat)
    {
        // The base button is drawn first so the reward icon and texts paint over its background.
        base.Draw(mat);

        TexInfo tInfo;        
        TexInfo tImgBg = TaiManager.Instance.GetInfo("tour_participation_bg");

        // Each currency type uses one layout: the icon is top-centered 82*SCALE right of the
        // slot's left edge and the amount sits 65*SCALE lower. With SCALE 1.5 that is x = mRect.x
        // + 123 and text y = mRect.y + 97.5.
        if (mType == gs.TOUR_REWARD_TYPE.REWARD_TYPE_GP)
        {
            tInfo = TaiManager.Instance.GetInfo("ios_img_hubjoin_gp");
            // A missing texture ends Draw here, so the participation badge below is not drawn
            // either.
            if (tInfo == null)
            {
                return;
            }
            TextureMgr.Instance.DrawInfo(tInfo,
                                         mRect.x + 82 * SCALE, mRect.y,
                                         Vector2.one,
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_TOP);

            TextureMgr.Instance.DrawFont("font30",
                                         mRect.x + 82 * SCALE, mRect.y + 65 * SCALE,
                                         mAmount.ToString(),
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_TOP);
        }
        else if (mType == gs.TOUR_REWARD_TYPE.REWARD_TYPE_STAR)
        {
            tInfo = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
            if (tInfo == null)
            {
                return;
            }
            TextureMgr.Instance.DrawInfo(tInfo,
                                         mRect.x + 82 * SCALE, mRect.y,
                                         m_kGPScale,
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_TOP);

            TextureMgr.Instance.DrawFont("font30",
                                         mRect.x + 82 * SCALE, mRect.y + 65 * SCALE,
                                         mAmount.ToString(),
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_TOP);
        }
        else if (mType == gs.TOUR_REWARD_TYPE.REWARD_TYPE_CHIP)
        {
            tInfo = TaiManager.Instance.GetInfo("ios_img_hubjoin_chip");
            if (tInfo == null)
            {
                return;
            }

            TextureMgr.Instance.DrawInfo(tInfo,
                                         mRect.x + 82 * SCALE, mRect.y,
                                         Vector2.one,
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_TOP);

            TextureMgr.Instance.DrawFont("font30",
                                         mRect.x + 82 * SCALE, mRect.y + 65 * SCALE,
                                         mAmount.ToString(),
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_TOP);
        }
        else if (mType == gs.TOUR_REWARD_TYPE.REWARD_TYPE_HEART)
        {
            tInfo = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");
            if (tInfo == null)
            {
                return;
            }
            TextureMgr.Instance.DrawInfo(tInfo,
                                         mRect.x + 82 * SCALE, mRect.y,
                                         m_kGPScale,
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_TOP);

            TextureMgr.Instance.DrawFont("font30",
                                         mRect.x + 82 * SCALE, mRect.y + 65 * SCALE,
                                         mAmount.ToString(),
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_TOP);
        }
        else if (mType != gs.TOUR_REWARD_TYPE.REWARD_TYPE_MAX)
        {
            tInfo = TaiManager.Instance.GetItemTexInfo(mValue);                      
            if (tInfo == null)
            {
                return;
            }

            // A count of 1 draws the icon alone. Any other count, including 0, also prints
            // "x{count}" in sky blue outlined font, offset 107*SCALE; a count of 3 shows "x3".
            if (mAmount == 1)
            {
                TextureMgr.Instance.DrawInfo(tInfo,
                                        mRect.x + (82) * SCALE, mRect.y,
                                        m_kItemScale,
                                        Color.white,
                                        TextureMgr.AlignOPT.CENTER_TOP);
            }
            else
            {
                TextureMgr.Instance.DrawInfo(tInfo,
                                            mRect.x + (82) * SCALE, mRect.y,
                                            m_kItemScale,
                                            Color.white,
                                            TextureMgr.AlignOPT.CENTER_TOP);

                TextureMgr.Instance.DrawFont("font20OutLine",
                                              mRect.x + (107) * SCALE, (mRect.y + (65) * SCALE),
                                            string.Format("x{0}", mAmount.ToString()),
                                            gs.gsColor.SkyBlue,
                                            TextureMgr.AlignOPT.CENTER_TOP);
            }
        }

        // The badge is drawn last so it overlaps the top of the reward: its background sits
        // 19*SCALE above the slot top and its text, at 0.7 scale, sits 8*SCALE above.
        if(m_bParticipation)
        {
            TextureMgr.Instance.DrawInfo(tImgBg,
                                        mRect.x + (82) * SCALE, mRect.y + (-19) * SCALE,
                                        m_kItemScale,
                                        Color.white,
                                        TextureMgr.AlignOPT.CENTER_TOP);

            TextureMgr.Instance.DrawFont("font20",
                                          mRect.x + (82) * SCALE, (mRect.y + (-8) * SCALE),
                                        Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1252"),
                                        Color.black,
                                        TextureMgr.AlignOPT.CENTER_TOP,
                                        0, 0.7f);
            
        }        
    }

    /// <summary>
    /// Currency rewards ignore the click entirely and never reach base.ClickAction. Every other
    /// type, REWARD_TYPE_MAX included, opens the item popup and then runs the base click.
    /// </summary>
    public override void ClickAction()
    {
        switch (mType)
        {
            case gs.TOUR_REWARD_TYPE.REWARD_TYPE_STAR:
            case gs.TOUR_REWARD_TYPE.REWARD_TYPE_GP:
            case gs.TOUR_REWARD_TYPE.REWARD_TYPE_CHIP:
            case gs.TOUR_REWARD_TYPE.REWARD_TYPE_HEART:
                {
                }
                break;
            default:
                {
                    // The popup constructor reads the item's fields straight away, so mValue must
                    // resolve to an item in ItemManager.
                    UI_TrialResultItemInfo tInfo = new UI_TrialResultItemInfo(this, Singleton<ItemManager>.Instance.GetItem(mValue), mAmount);
                    base.ClickAction();
                }
                break;
        }        
    }
}

/// <summary>
/// A full-screen popup that shows one reward item's icon, name and grade. Equipment also gets
/// abilities and three enchant grade rows; fashion items get a set bonus or their description.
/// </summary>
public class UI_TrialResultItemInfo : GuiControl
{
    protected ItemBase mItem;
    private TexInfo m_BG;
    private GuiControl mParent;
    private int mAmount;
    private TexInfo mLine;
    private TexInfo mItemImg;
    /// <summary>
    /// Draw shows transcend stars only when this is non-null. At most mStar.Length (5) entries
    /// exist to index.
    /// </summary>
    protected NetMessage.TRANSCENDINFO mTranscendInfo = null;
    protected TexInfo[] mStar = new TexInfo[5];
    /// <summary>
    /// Holds four ability values copied from the item. Only weapons, armour and accessories fill
    /// it.
    /// </summary>
    protected int[] m_nAbility = new int[4];
    /// <summary>
    /// Holds one row per grade slot, filled in parallel with mGradeTxt and mGradeTxtColor.
    /// </summary>
    protected TexInfo[] mGradeIcons = new TexInfo[3];
    protected string[] mGradeTxt = new string[3];
    protected Color[] mGradeTxtColor = new Color[3];


    public UI_TrialResultItemInfo(GuiControl parent, ItemBase items, int Amount)
    {
        // The rect covers the whole screen so a tap anywhere reaches onTap_1. The control goes
        // under GuiManager's canvas, not under the clicked button, which is only kept in mParent.
        OriginalInfo oinfo = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, oinfo);
        mParent = parent;
        mItem = items;
        mAmount = Amount;

        m_BG = TaiManager.Instance.GetInfo("img_coupon_info_balloon");
        mLine = TaiManager.Instance.GetInfo("ios_img_popup_bgline");
        // The item image is looked up by the item's own image file name. Draw reads its Width and
        // Height, so this texture has to exist.
        mItemImg = TaiManager.Instance.GetInfo(mItem.m_strImageFile);

        // Only these three equipment types fill the ability and grade arrays. Draw reads those
        // arrays only under the same test.
        if (mItem.m_eItemType == gs.ITEM_TYPE.WEAPON
            || mItem.m_eItemType == gs.ITEM_TYPE.ARMOUR
            || mItem.m_eItemType == gs.ITEM_TYPE.ACCESSORY)
        {
            // The first four ability values are copied, so m_iABT_Value needs at least four
            // entries.
            for (int i = 0; i < 4; ++i)
            {
                m_nAbility[i] = mItem.m_iABT_Value[i];
            }

            for (int i = 0; i < mGradeIcons.Length; ++i)
            {
                // Row 0 is an open slot with orange text. Rows 1 and 2 are locked and show a grade
                // from GetComposeSlotInfo using slot number i + 1, so row 1 asks for slot 2 and
                // row 2 asks for slot 3. The locked text is light gray (207/255 ≈ 0.81 per
                // channel).
                bool bLock = i > 0;

                if (bLock)
                {
                    mGradeIcons[i] = TaiManager.Instance.GetInfo("ios_enchant_r_item_g_lock");
                    int nGrade = (int)Singleton<EnchantManager>.Instance.GetComposeSlotInfo(i + 1,
                        Singleton<EnchantManager>.Instance.ConvertEquipItemType(mItem.m_eItemType), 
                        mItem.m_eItemGrade);
                    mGradeTxt[i] = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2511"), nGrade);
                    mGradeTxtColor[i] = new Color(207.0f / 255.0f, 207.0f / 255.0f, 207.0f / 255.0f);
                }
                else
                {
                    mGradeIcons[i] = TaiManager.Instance.GetInfo("ios_enchant_r_item_g_blank");
                    mGradeTxt[i] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2575");
                    mGradeTxtColor[i] = gs.gsColor.Orange;
                }
            }

            // Every star starts empty, so Draw skips each star until one is assigned.
            for (int i = 0; i < 5; ++i)
            {
                mStar[i] = null;
            }
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        float fScale = TextureMgr.Instance.SCALE;

        // The balloon is centered on screen, then raised by 41*fScale. On a 1920x1080 screen with
        // a 600x400 balloon at scale 1, that gives x = 660 and y = 340 - 41 = 299.
        Rect rect = new Rect((Screen.width - m_BG.Width * fScale) / 2, 
            (Screen.height - m_BG.Height * fScale) / 2 - 41 * fScale,
            m_BG.Width * fScale, 
            m_BG.Height * fScale);

        float fLeft = rect.x + 35 * fScale;
        Color color = Color.white;
        // fLineInterval and fHalfLineSize are only used in the fashion branch below.
        float fLineInterval = 28 * fScale;
        float fStartY = rect.y + 124 * fScale;

        float fHalfLineSize = 14 * fScale;

        // cx starts as the balloon's center so the divider line can be placed from it. It is then
        // moved to 133*fScale from the left edge and anchors the image, name, abilities and grade
        // rows.
        float cx = rect.x + (rect.width / 2);

        // background 
        TextureMgr.Instance.DrawInfo(m_BG,
                                     (rect.x),
                                     (rect.y),
                                     new Vector2(1.0f, 1.0f),
                                     Color.white,
                                     TextureMgr.AlignOPT.LEFT_TOP);


        TextureMgr.Instance.DrawInfo(mLine,
                                     (cx - 285 * fScale),
                                     (fStartY + 12 * fScale),
                                     new Vector2(0.95f, 1.0f),
                                     Color.white,
                                     TextureMgr.AlignOPT.LEFT_TOP);

        // 아이템 이미지
        cx = rect.x + 133 * fScale;
        // CENTER_BOT alignment makes y the image's bottom edge: (image height + 16)*fScale below
        // the balloon top.
        TextureMgr.Instance.DrawInfo(mItemImg,
                                     cx - (mItemImg.Width / 2 + 5) * fScale, rect.y + ((mItemImg.Height + 16) * fScale),
                                     new Vector2(1.0f, 1.0f),
                                     Color.white,
                                     TextureMgr.AlignOPT.CENTER_BOT);

        string strItemName = null;

        // Counts above 1 append " x N" to the localized name, for example "Sword x 2". A count of
        // 1 or less shows the name alone.
        if (mAmount > 1)
        {
            strItemName = string.Format("{0} x {1}",
                Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.m_strName), mAmount);
        }
        else
        {
            strItemName = Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.m_strName);
        }

        TextureMgr.Instance.DrawFont("font30", cx + 10 * fScale, fStartY - 60 * fScale, strItemName,
            Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.95f);
        

        if (mItem.m_eItemType == gs.ITEM_TYPE.WEAPON
            || mItem.m_eItemType == gs.ITEM_TYPE.ARMOUR
            || mItem.m_eItemType == gs.ITEM_TYPE.ACCESSORY)
        {
            if (mTranscendInfo != null)
            {
                // The loop draws one star per transcend grade, 32*fScale apart, and skips any null
                // entries.
                for (int i = 0; i < mTranscendInfo.transcendGrade; ++i)
                {
                    if (mStar[i] != null)
                    {
                        TextureMgr.Instance.DrawInfo(mStar[i],
                                          new Vector2(cx + (10 + (i * 32)) * fScale, (fStartY - 100 * fScale)),
                                          new Vector2(0.75f, 0.75f),
                                          Color.white,
                                          TextureMgr.AlignOPT.LEFT_TOP);
                    }
                }
            }

            TextureMgr.Instance.ALLDrawAbility(cx + 10 * fScale, fStartY - 14 * fScale,
                m_nAbility[0], m_nAbility[1], m_nAbility[2], m_nAbility[3],
                Color.black, 0, true, 0.72f, 0.72f);

            // The three grade rows are 30*fScale apart. Each text line starts 6*fScale lower than
            // its icon so the two line up.
            for (int i = 0; i < 3; ++i)
            {
                TextureMgr.Instance.DrawInfo(mGradeIcons[i],
                                             new Vector2(cx - 100 * fScale, (fStartY + (28 + (i * 30)) * fScale)),
                                             new Vector2(0.79f, 0.78f),
                                             Color.white,
                                             TextureMgr.AlignOPT.LEFT_TOP);
                TextureMgr.Instance.DrawFont("font20", cx - 58 * fScale, (fStartY + (34 + (i * 30)) * fScale), mGradeTxt[i],
                    mGradeTxtColor[i], TextureMgr.AlignOPT.LEFT_TOP, 0, 0.87f, 0.87f);
            }
        }
        else if (mItem.m_eItemType == gs.ITEM_TYPE.UNIFORM || mItem.m_eItemType == gs.ITEM_TYPE.DRESS)
        {
            // Finding the set bonus takes a chain of lookups: the first goods entry for this item
            // id, then the goods in that entry's first package slot. That goods must hold an
            // ItemFashion, and its set id must resolve to a FashionSet. If any link is missing,
            // bSuit stays false.
            bool bSuit = false;
            List<GoodsBase> tData = Singleton<GoodsManager>.Instance.GetGoodsByItemID(mItem.m_iID);

            if (tData != null && tData.Count > 0)
            {
                GoodsBase tBase = tData[0];

                if (tBase != null)
                {
                    GoodsBase tGoods = Singleton<GoodsManager>.Instance.GetGoods(tBase.m_iPackage[0]);
                    if (tGoods != null && tGoods.m_Item != null)
                    {
                        ItemFashion tFashion = tGoods.m_Item as ItemFashion;

                        if (tFashion != null)
                        {
                            FashionSet fashionSet = Singleton<FashionSetManager>.Instance.GetSet(tFashion.m_iSetID);

                            if (fashionSet != null)
                            {
                                bSuit = true;

                                // The bonus line reads the localized label followed by "+points",
                                // for example "+15" when m_iAbtPoint is 15.
                                string strText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_43") + string.Format("+{0}", fashionSet.m_iAbtPoint);
                                TextureMgr.Instance.DrawFont("font30", (fLeft), fStartY - 5 * fScale, strText,
                                    gs.gsColor.SkyBlue, TextureMgr.AlignOPT.LEFT_TOP, 0, 1);

                                // fStartY moves down one line interval so the second text sits
                                // below the bonus line.
                                fStartY += fLineInterval;

                                TextureMgr.Instance.DrawFont("font20", (fLeft), fStartY + 30 * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_417"),
                                    color, TextureMgr.AlignOPT.LEFT_TOP);
                            }
                        }
                    }
                }
            }

            // When no fashion set was found, the item's localized description is shown instead.
            if (!bSuit)
            {
                TextureMgr.Instance.DrawFont("font20", (fLeft), fStartY + fHalfLineSize, Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.m_strDesc),
                color, TextureMgr.AlignOPT.LEFT_TOP);
            }
        }

        // The grade mark is drawn for every item type, outside the type branches.
        TextureMgr.Instance.DrawItemGrade(cx - 100 * fScale, (rect.y + 108 * fScale),
                                          mItem.m_eItemGrade,
                                          new Vector2(0.9f, 0.9f));
    }

    public override bool onTap_1(Vector2 position)
    {
        // Any tap closes the popup before the base handler runs.
        Destroy(false);
        return base.onTap_1(position);
    }
}
