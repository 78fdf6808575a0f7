/*
 * Full-screen enchant screen. It builds left and right border panels and the top menu bar when
 * created, and clears the EnchantManager's shared main item, material list and use-item list when
 * destroyed, so the next screen starts with nothing selected.
 */
using UnityEngine;

public class UI_EnchantItem : GuiControl
{ 
    public UI_EnchantLeftBoarder m_LeftBoarder;
    public UI_EnchantRightBoarder m_RightBoarder;

    public UI_EnchantItem(GuiControl parent)
    {
        OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(parent, info);

        // Both panels hang 80 units below the top centre; the left one is shifted 160 left and the
        // right one 380 right.
        m_LeftBoarder = new UI_EnchantLeftBoarder(this
        , TextureMgr.AlignOPT.CENTER_TOP
        , -160
        , 80
        , (int)ConstEHeader.EHTYPE.BACK);

        m_RightBoarder = new UI_EnchantRightBoarder(this
        , TextureMgr.AlignOPT.CENTER_TOP
        , 160 + 220
        , 80
        , (int)ConstEHeader.EHTYPE.BACK);


        new UI_EnchantMenuTopShop(this);
        
    }

    public override void Draw(Material mat)
	{

        base.Draw(mat);

	}

    public override void onDestroy()
    {
        base.onDestroy();

        // The clearing runs after base.onDestroy, so child controls are torn down before the
        // shared selection is emptied.
        Singleton<EnchantManager>.Instance.MainItem = null;
        Singleton<EnchantManager>.Instance.MaterialItems.Clear();
        Singleton<EnchantManager>.Instance.UseItem.Clear();
    }

}
