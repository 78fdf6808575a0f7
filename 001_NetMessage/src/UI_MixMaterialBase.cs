/*
 * Shows one slot in the material list for an item mix: the item's icon, rank badge and enchant
 * level over a background, or only the plain background when the slot holds no item. The
 * constructor sizes the slot from the background texture. It reads the enchant rank and item rank
 * from whichever of the club, golf bag or cover types the item turns out to be. Update re-reads
 * the enchant rank from InvenManager about once a second. A tap stores the slot's inventory index
 * in MixItemMgr.SelectedMaterialInvenIndex, and Draw compares against that shared value to pick
 * the highlighted background.
 */
using UnityEngine;

public class UI_MixMaterialBase : GuiControl {
    // Background Image
    TexInfo mBGImg;
    /// <summary>
    /// Highlighted background, drawn when this slot's inventory index equals the manager's selected
    /// material index.
    /// </summary>
    TexInfo mBGOn;

    /// <summary>
    /// Null marks an empty filler slot: it draws only mBGImg and ignores taps.
    /// </summary>
    InvenItemBase mInvenItem;

    TexInfo mItemTex;       // 아이템 이미지
    /// <summary>
    /// Refreshed in Update from InvenManager; stays 0 when the item is none of the three handled
    /// types.
    /// </summary>
    int mEnchantGrade;     // 강화 등급 표시
    /// <summary>
    /// Set only in the constructor, unlike mEnchantGrade.
    /// </summary>
    int mItemGrade;        // 아이템 등급

    /// <summary>
    /// Milliseconds accumulated since the last refresh in Update.
    /// </summary>
    int mChecker = 0;

    public UI_MixMaterialBase( GuiControl parent, TextureMgr.AlignOPT alignOpt, InvenItemBase itembase ) : base(){
        mBGImg = TaiManager.Instance.GetInfo( "ios_img_enchant_itembg_normal" );
        mBGOn = TaiManager.Instance.GetInfo( "ios_img_enchant_itembg_on" );

        // The slot is 10 units wider than the background so neighbouring slots get a gap; the
        // height matches the background exactly.
        OriginalInfo rect = TextureMgr.AdjRect( parent.ControlRt, alignOpt, 0.0f, 0.0f, mBGImg.Width + 10, mBGImg.Height );

        Init( parent, rect );

        mInvenItem = itembase;
        if ( mInvenItem != null ) {
            string textureName = gs.gsString.GetItemTextureName(itembase.m_iItemID);
            mItemTex = TaiManager.Instance.GetInfo(textureName);

            // Each matching cast sets both grades, so a later match would overwrite an earlier
            // one.
            InvenClubItem item = mInvenItem as InvenClubItem;
            if ( item != null ) {
                mEnchantGrade = item.m_Inven.enchantInfo.enchantRank;
                mItemGrade = item.m_Inven.itemRank;
            }

            InvenGolfBagItem item2 = mInvenItem as InvenGolfBagItem;
            if ( item2 != null ) {
                mEnchantGrade = item2.m_Inven.enchantInfo.enchantRank;
                mItemGrade = item2.m_Inven.itemRank;
            }
            InvenCoverItem item3 = mInvenItem as InvenCoverItem;
            if ( item3 != null ) {
                mEnchantGrade = item3.m_Inven.enchantInfo.enchantRank;
                mItemGrade = item3.m_Inven.itemRank;
            }
        }
    }

    public override void Update(int timeElapsed){
        // With 16 ms frames, the 63rd frame brings the total to 1008 and triggers a refresh; the 8
        // ms beyond 1000 are dropped because the counter resets to 0.
        mChecker += timeElapsed;
        if ( mChecker > 1000 ) {
            mChecker = 0;
            if ( mInvenItem != null ) {
                InvenClubItem itemClub = mInvenItem as InvenClubItem;
                if ( itemClub != null ) {
                    // Re-fetches the current inventory entry by index so the slot shows enchant
                    // changes without the list being rebuilt.
                    itemClub = Singleton<InvenManager>.Instance.GetClubItem(itemClub.m_shInvenIndex);
                    mEnchantGrade = itemClub.m_Inven.enchantInfo.enchantRank;
                }
                InvenGolfBagItem itemGBag = mInvenItem as InvenGolfBagItem;
                if ( itemGBag != null ) {
                    itemGBag = Singleton<InvenManager>.Instance.GetGolfBagItem(itemGBag.m_shInvenIndex);
                    mEnchantGrade = itemGBag.m_Inven.enchantInfo.enchantRank;
                }
                InvenCoverItem itemCover = mInvenItem as InvenCoverItem;
                if ( itemCover != null ) {
                    itemCover = Singleton<InvenManager>.Instance.GetCoverItem(itemCover.m_shInvenIndex);
                    mEnchantGrade = itemCover.m_Inven.enchantInfo.enchantRank;
                }
            }
        }

        base.Update(timeElapsed);
    }

    public override void Draw(Material mat){
        if ( mInvenItem != null ) {
            // Only one index is stored, so at most the one matching slot draws highlighted.
            TexInfo itemBg = ( Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex == mInvenItem.m_shInvenIndex ) ? mBGOn : mBGImg;
            TextureMgr.Instance.DrawInfo( itemBg, mRect.x + ( mRect.width * 0.5f ), mRect.y, TextureMgr.AlignOPT.CENTER_TOP );
            // The icon is drawn at 70% scale, centred in the slot.
            TextureMgr.Instance.DrawInfo( mItemTex, new Vector2( mRect.x + ( mRect.width * 0.5f ), mRect.y + ( mRect.height * 0.5f )), new Vector2( 0.7f, 0.7f), Color.white, TextureMgr.AlignOPT.CENTER_MID );

            // Offsets are multiplied by SCALE so the badge keeps its place at any screen scale.
            TextureMgr.Instance.DrawItemGrade( mRect.x+9f*SCALE, mRect.y+47f*SCALE, (NetMessage.eITEM_RANK)mItemGrade, new Vector2( 0.8f, 0.8f )  );
            // An enchant rank of 0 shows no label; a rank of 3 shows "+3" at the top right.
            if ( mEnchantGrade > 0 ) {
                string enchantText = "+" + mEnchantGrade;
                TextureMgr.Instance.DrawFont( "font28ItemGrade", mRect.xMax-13f*SCALE, mRect.y+8f*SCALE, enchantText, Color.white, TextureMgr.AlignOPT.RIGHT_TOP );
            }
        }
        else {
            TextureMgr.Instance.DrawInfo( mBGImg, mRect.x + ( mRect.width * 0.5f ), mRect.y, TextureMgr.AlignOPT.CENTER_TOP );
        }
        base.Draw(mat);
    }

    public override bool onTouchUp_1(Vector2 position){
        // Empty slots cannot become the selected material.
        if ( mInvenItem == null ) {
            return base.onTouchUp_1(position);
        }

        // Only a release inside the slot selects it; the base handler still runs either way.
        if (mRect.Contains(position)) {
            Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex = mInvenItem.m_shInvenIndex;
        }

        return base.onTouchUp_1(position);
    }
}
