/*
 * Draws the attribute-upgrade panel of the enchant screen for the tab selected on the parent
 * UI_EnchantBorder, and keeps a row of UI_EnchantUseItemBtn children bound to the items that tab
 * lists. The constructor loads localized strings, textures and the two recipe percentages once.
 * Draw sums the main item's enchant attribute array each frame and shows that sum with the gain
 * each percentage would give. Refresh rebinds the button row from EnchantInfoManager's list for
 * the current tab. While EnchantManager has no main item, Draw returns before anything, child
 * buttons included, is drawn.
 */
using UnityEngine;
using System.Collections.Generic;
using System; 
using NetMessage;
using gs;

public class UI_EnchantAttributeUP : GuiControl
{
    private TexInfo m_AttributeBG;
    private TexInfo m_BackSlider;       
    private TexInfo m_BaseSlider;
    private TexInfo m_ExcellentSlider;
    private TexInfo m_GreatSlider;
    private TexInfo m_ExcellentUpImg;
    private TexInfo m_GreatUpImg;
    private TexInfo m_PlusImg;
    private TexInfo m_UseItemExplanBG;

    

    /// <summary>
    /// Percentage read from the VIP recipe in the constructor and not re-read later; it is used as
    /// a whole percent, so Draw multiplies it by 0.01.
    /// </summary>
    private float m_GreatPercent;
    /// <summary>
    /// Percentage read from the VVIP recipe in the constructor; it is shown on the Excellent row of
    /// both the VIP and the VVIP layouts.
    /// </summary>
    private float m_ExcellentPercent;


    private TexInfo mTexLine;
    private TexInfo mTexVIPRect;
    private TexInfo mTexVVIPRect;
    /// <summary>
    /// Set with an "as" cast, so it is null unless the parent is a UI_EnchantBorder; Draw and
    /// Refresh read CurrentTap from it without a null check.
    /// </summary>
    private UI_EnchantBorder m_Parent;

    //string
    private string m_strResult = string.Empty;
    private string m_strStatUp = string.Empty;
    private string m_strEnchantSelect = string.Empty;

    //속성강화 아이템들
    private List<UI_EnchantUseItemBtn> m_UseItems = new List<UI_EnchantUseItemBtn>();

    public UI_EnchantAttributeUP(GuiControl parent)
    {
        OriginalInfo o = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.RIGHT_TOP, 0, 120
            , 550, 230);
        Init(parent, o);

        // Taken after Init so the panel is already set up against the same parent.
        m_Parent = (parent as UI_EnchantBorder);

        m_strResult = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2119", false);
        m_strStatUp = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2120", false);

        m_AttributeBG = TaiManager.Instance.GetInfo("ios_enchant_bar_bg");
        m_BackSlider = TaiManager.Instance.GetInfo("ios_enchant_bar_01");
        m_BaseSlider = TaiManager.Instance.GetInfo("ios_enchant_bar_02");
        m_ExcellentSlider = TaiManager.Instance.GetInfo("ios_enchant_bar_03");
        m_GreatSlider = TaiManager.Instance.GetInfo("ios_enchant_bar_04");
        m_ExcellentUpImg = TaiManager.Instance.GetInfo("ios_enchant_bar_arrow_01");
        m_GreatUpImg = TaiManager.Instance.GetInfo("ios_enchant_bar_arrow_02");

        m_GreatPercent = Singleton<EnchantManager>.Instance.GetRecipePercent(EnchantManager.eEnchantTYPE.VIP);
        m_ExcellentPercent = Singleton<EnchantManager>.Instance.GetRecipePercent(EnchantManager.eEnchantTYPE.VVIP);

        m_strEnchantSelect = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2117", false);


        m_PlusImg = TaiManager.Instance.GetInfo("ios_enchant_item_plus");
        m_UseItemExplanBG = TaiManager.Instance.GetInfo("ios_enchant_item_bg_on_text");


        mTexLine = TaiManager.Instance.GetInfo("ios_enchant_bar_line");
        mTexVIPRect = TaiManager.Instance.GetInfo("ios_enchant_bar_select_01");
        mTexVVIPRect = TaiManager.Instance.GetInfo("ios_enchant_bar_select_02");




    }
    public override void Draw(Material mat)
    {

        if (Singleton<EnchantManager>.Instance.MainItem == null)
		{
			return;
		}

        int nAttribute = 0;
        // The main item's per-attribute enchant values; their sum is the base number shown on each
        // slider row.
        short[] AddAttribute = Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.abt;

        // The shorts are summed into an int, so for example {3, 5, 0} gives 8.
        for (int i = 0; i < AddAttribute.Length; i++)
            nAttribute += AddAttribute[i];

        // With no tab chosen, the item buttons are hidden and the panel chrome is skipped; the
        // switch below then falls to default and draws only the centred selection prompt.
        if (m_Parent.CurrentTap == EnchantManager.eEnchantTYPE.NONE)
        {
            for (int i = 0; i < m_UseItems.Count; i++)
                m_UseItems[i].Hide();
        }
        else
        {
            // Background, the two headers, the plus sign and the divider line are shared by the
            // VIP and VVIP layouts, so they are drawn here before the tab-specific rows.
            TextureMgr.Instance.DrawInfo(m_AttributeBG, new Vector2(mRect.center.x, mRect.y), TextureMgr.AlignOPT.CENTER_TOP);

            TextureMgr.Instance.DrawFont("font20", mRect.x + 74 * SCALE, mRect.y + 20 * SCALE,
                   m_strResult, Color.gray,
                   TextureMgr.AlignOPT.CENTER_MID, 0, 0.76f,true);

            TextureMgr.Instance.DrawFont("font20", mRect.x + 308 * SCALE, mRect.y + 20 * SCALE,
                   m_strStatUp, Color.gray,
                   TextureMgr.AlignOPT.CENTER_MID, 0, 0.76f, true);

            TextureMgr.Instance.DrawInfo(m_PlusImg, new Vector2(mRect.x + 50 * SCALE, mRect.y + 171 * SCALE), TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawInfo(mTexLine, new Vector2(mRect.center.x,mRect.y + 34 * SCALE), TextureMgr.AlignOPT.CENTER_MID);

            for (int i = 0; i < m_UseItems.Count; i++)
                m_UseItems[i].Show();
        }
        switch (m_Parent.CurrentTap)
        {
            case EnchantManager.eEnchantTYPE.VIP:



             // A non-null result means the success-rate-up item is present; it decides both the
             // highlight frame here and the explanation text at the bottom of this case.
             EnchantUseItem.EnchantShowItem EnchantStoneP = Singleton<EnchantManager>.Instance.GetUseItem(eITEM_EFFECT_TYPE.ENCHANT_SUCCESS_RATE_UP);

             if (EnchantStoneP != null)
                 TextureMgr.Instance.DrawInfo(mTexVIPRect,new Vector2( mRect.center.x,mRect.y + 54 * SCALE),TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawFont("font20", mRect.x + 75 * SCALE, mRect.y + 55 * SCALE,
                   Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_Excellent", true), new Color(0.38f, 0.92f, 1f),
                   TextureMgr.AlignOPT.CENTER_MID, 0, 1f,true);
                

            // The slider layers go back, base, then coloured, in that order, so each later texture
            // is painted over the earlier one at the same centre.
            TextureMgr.Instance.DrawInfo(m_BackSlider,new Vector2(mRect.center.x,mRect.y + 55 * SCALE),TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawInfo(m_BaseSlider,new Vector2(mRect.center.x, mRect.y + 55 * SCALE),TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawInfo(m_ExcellentSlider,new Vector2(mRect.center.x,mRect.y + 55 * SCALE),TextureMgr.AlignOPT.CENTER_MID);


            TextureMgr.Instance.DrawFont("font20", mRect.x + 230 * SCALE, mRect.y + 55 * SCALE,
                   nAttribute.ToString(), Color.white,
                   TextureMgr.AlignOPT.CENTER_MID, 0, 1f,true);

            TextureMgr.Instance.DrawInfo(m_ExcellentSlider, new Vector2(mRect.center.x, mRect.y + 55 * SCALE), TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawInfo(m_ExcellentUpImg, new Vector2(mRect.x + 430 * SCALE, mRect.y + 55 * SCALE), TextureMgr.AlignOPT.CENTER_MID);

            // Gain is the sum times the percent, rounded up: a sum of 10 with 25 percent gives 10
            // * 0.25 = 2.5, shown as "+3"; a sum of 0 always shows "+0".
            TextureMgr.Instance.DrawFont("font20", mRect.x + 350 * SCALE, mRect.y + 55 * SCALE,
                   string.Format("+{0}", Mathf.CeilToInt(nAttribute * (m_ExcellentPercent * 0.01f))), Color.white,
                   TextureMgr.AlignOPT.CENTER_MID, 0, 1f,true);

            // The raw float percent is formatted with its default formatting, so 25 shows as
            // "+25%".
            TextureMgr.Instance.DrawFont("font20", mRect.x + 488 * SCALE, mRect.y + 55 * SCALE,
                   string.Format("+{0}%",m_ExcellentPercent), new Color(0.99f, 0.77f, 0, 1f),
                   TextureMgr.AlignOPT.CENTER_MID, 0, 1.10f,true);

            TextureMgr.Instance.DrawInfo(mTexLine,new Vector2( mRect.center.x,mRect.y + 74 * SCALE),TextureMgr.AlignOPT.CENTER_MID);


            // Second row, 35 scaled units below the first, uses the VIP percentage and the Great
            // slider and arrow.
            TextureMgr.Instance.DrawFont("font20", mRect.x + 75 * SCALE, mRect.y + 90 * SCALE,
                    Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_Great", true), Color.white,
                    TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true);


            TextureMgr.Instance.DrawInfo(m_BackSlider, new Vector2(mRect.center.x,mRect.y + 90 * SCALE),TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawInfo(m_BaseSlider,new Vector2(mRect.center.x,mRect.y + 90 * SCALE),TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawInfo(m_GreatSlider,new Vector2(mRect.center.x,mRect.y + 90 * SCALE),TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawFont("font20", mRect.x + 230 * SCALE, mRect.y + 90 * SCALE,
                   nAttribute.ToString(), Color.white,
                   TextureMgr.AlignOPT.CENTER_MID, 0, 1f,true);

            TextureMgr.Instance.DrawFont("font20", mRect.x + 335 * SCALE, mRect.y + 90 * SCALE,
                   string.Format("+{0}", Mathf.CeilToInt(nAttribute * (m_GreatPercent * 0.01f))), Color.white,
                   TextureMgr.AlignOPT.CENTER_MID, 0, 1f,true);

            TextureMgr.Instance.DrawInfo(m_GreatUpImg, new Vector2(mRect.x + 430 * SCALE, mRect.y + 90 * SCALE),TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawFont("font20", mRect.x + 488 * SCALE, mRect.y + 90 * SCALE,
                    string.Format("+{0}%", m_GreatPercent), new Color(0.99f, 0.77f, 0, 1f),
                    TextureMgr.AlignOPT.CENTER_MID, 0, 1.10f,true);


            // Explanation text for the success-rate-up item appears only when that item was found
            // above.
            if (EnchantStoneP != null)
            {
                TextureMgr.Instance.DrawInfo(m_UseItemExplanBG, new Vector2(mRect.x + 280 * SCALE, mRect.y + 172 * SCALE),
                    TextureMgr.AlignOPT.LEFT_MID);


                TextureMgr.Instance.DrawFont("font20", mRect.x + 350 * SCALE, mRect.y + 172 * SCALE,
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2121", false), gsColor.Orange,
                    TextureMgr.AlignOPT.LEFT_MID, 0, 1f,true);
            }
                break;
            case EnchantManager.eEnchantTYPE.VVIP:
                
                // The VVIP layout has a single row, so it sits at y 71, between the two VIP row
                // positions of 55 and 90.
                int nBaseY = 71;

                // Unlike the VIP case, the selection frame is drawn whatever items are present.
                TextureMgr.Instance.DrawInfo(mTexVVIPRect,new Vector2(mRect.center.x,mRect.y + nBaseY * SCALE),TextureMgr.AlignOPT.CENTER_MID);

                TextureMgr.Instance.DrawFont("font20", mRect.x + 75 * SCALE, mRect.y + nBaseY * SCALE,
                       Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_Excellent", true), new Color(0.38f, 0.92f, 1f),
                       TextureMgr.AlignOPT.CENTER_MID, 0, 1f,true);
                

                TextureMgr.Instance.DrawInfo(m_BackSlider, new Vector2(mRect.center.x,mRect.y + nBaseY * SCALE),TextureMgr.AlignOPT.CENTER_MID);

                TextureMgr.Instance.DrawInfo(m_BaseSlider,new Vector2(mRect.center.x,mRect.y + nBaseY * SCALE),TextureMgr.AlignOPT.CENTER_MID);

                TextureMgr.Instance.DrawInfo(m_ExcellentSlider,new Vector2(mRect.center.x,mRect.y + nBaseY * SCALE),TextureMgr.AlignOPT.CENTER_MID);
             

                TextureMgr.Instance.DrawFont("font20", mRect.x + 230 * SCALE, mRect.y + nBaseY * SCALE,
                       nAttribute.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f,true);

                TextureMgr.Instance.DrawInfo(m_ExcellentSlider, new Vector2(mRect.center.x,mRect.y + nBaseY * SCALE),TextureMgr.AlignOPT.CENTER_MID);

                TextureMgr.Instance.DrawInfo(m_ExcellentUpImg, new Vector2(mRect.x + 430 * SCALE, mRect.y + nBaseY * SCALE),TextureMgr.AlignOPT.CENTER_MID);


                TextureMgr.Instance.DrawFont("font20", mRect.x + 350 * SCALE, mRect.y + nBaseY * SCALE,
                    string.Format("+{0}",
                     Mathf.CeilToInt(nAttribute * (m_ExcellentPercent * 0.01f))), Color.white,
                    TextureMgr.AlignOPT.CENTER_MID, 0, 1f,true);

                TextureMgr.Instance.DrawFont("font20", mRect.x + 488 * SCALE, mRect.y + nBaseY * SCALE,
                   string.Format("+{0}%", m_ExcellentPercent), new Color(0.99f, 0.77f, 0, 1f),
                   TextureMgr.AlignOPT.CENTER_MID, 0, 1.10f,true);


                TextureMgr.Instance.DrawInfo(m_UseItemExplanBG,new Vector2(mRect.x + 280 * SCALE, mRect.y + 172 * SCALE),TextureMgr.AlignOPT.LEFT_MID);



                // Picks one of three bottom messages: item found with a count above zero, item
                // found with zero or less, or no item at all.
                EnchantUseItem.EnchantShowItem EnchantStoneR = Singleton<EnchantManager>.Instance.GetUseItem(eITEM_EFFECT_TYPE.ENCHANT_RECIPE);

                if (EnchantStoneR != null && EnchantStoneR.Count > 0)
                {
                    TextureMgr.Instance.DrawFont("font20", mRect.x + 350 * SCALE, mRect.y + 172 * SCALE,
                        Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2122", false), gsColor.Orange,
                        TextureMgr.AlignOPT.LEFT_MID, 0, 1f,true);
                }
                else if (EnchantStoneR != null && EnchantStoneR.Count <= 0)
                {
                    TextureMgr.Instance.DrawFont("font20", mRect.x + 350 * SCALE, mRect.y + 172 * SCALE,
                       Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2212", false), gsColor.Orange,
                       TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true);
                }
                else
                {
                    TextureMgr.Instance.DrawFont("font20", mRect.x + 350 * SCALE, mRect.y + 172 *SCALE,
                           Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2123", false), gsColor.Orange,
                           TextureMgr.AlignOPT.LEFT_MID, 0, 1f,true);

                }


                break;
            // Reached for NONE and any other tab value; only the prompt is drawn, centred on the
            // panel.
            default:
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, m_strEnchantSelect, new Color(0.99f, 0.77f, 0, 1f),
                  TextureMgr.AlignOPT.CENTER_MID, 0, 1.10f,true);
                break;
        }
        // Called last so the child item buttons are drawn over this panel's textures.
        base.Draw(mat);
    }
    public override void Refresh()
    {
        base.Refresh();

        // A null result leaves the existing buttons bound to whatever they held before.
        EnchantUseItem NeedItems = Singleton<EnchantInfoManager>.Instance.GetEnchantNeedItem(m_Parent.CurrentTap);

        if (NeedItems != null)
        {
            Dictionary<int, EnchantUseItem.EnchantShowItem> ItemList = NeedItems.GetShowList();


            // Called with the new list before any button is rebound, because SetItem reads and
            // changes EnchantManager.UseItem.
            Singleton<EnchantManager>.Instance.NotContainKeyRemove(ItemList);
            
           // Buttons are matched to entries in the dictionary's enumeration order, one index per
           // entry.
           Dictionary<int, EnchantUseItem.EnchantShowItem>.Enumerator enumer = ItemList.GetEnumerator();

           int nIndex = 0;
           while (enumer.MoveNext())
           {
               // An existing button at this index is rebound rather than recreated.
               if (m_UseItems.Count > nIndex)
               {
                   m_UseItems[nIndex].SetItem(enumer.Current.Value);
               }
               else
               {
                   // New buttons are spaced 100 units apart starting at x 100, so index 2 lands at
                   // x 300; the constructor already calls SetItem with this entry.
                   m_UseItems.Add(new UI_EnchantUseItemBtn(this, TextureMgr.AlignOPT.LEFT_MID, 100 + nIndex * 100, 54, enumer.Current.Value));
               }
                   
               nIndex++;
           }
        }

    }
}
