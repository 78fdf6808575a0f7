/*
 * Builds a horizontally scrolling row of material slots for the current mix, listing clubs, golf
 * bags or covers according to MixItemMgr. Each branch walks the inventory with InvenManager's
 * first/next calls. It skips the item being mixed, the equipped item and locked items, sorts the
 * rest with a type-specific comparer and creates one UI_MixMaterialBase per item as a child. It
 * then pads the row with empty slots up to five. The list registers itself in
 * MixItemMgr.mMaterialList while it exists and clears the selected material index once built.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_MixMaterialList : GuiScrollX_EX1 {
    /// <summary>
    /// Only the list for the active mix type is created; the other two stay null.
    /// </summary>
    List<InvenClubItem> mClubList;
    List<InvenGolfBagItem> mGolfBagList;
    List<InvenCoverItem> mCoverList;

    public UI_MixMaterialList( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize )
        : base( parent, alignOpt, marginx, marginy, sizex, sizey, pageSize, 0 ) {
        // Registered before any slot is created and unregistered in onDestroy.
        Singleton<MixItemMgr>.Instance.mMaterialList = this;

        // Clubs are checked first, then golf bags; any other state falls through to covers.
        if ( Singleton<MixItemMgr>.Instance.IsClubMix ) {
            InvenClubItem item = Singleton<InvenManager>.Instance.GetFirstClubItem(true);
            InvenClubItem equipItem = Singleton<InvenManager>.Instance.GetEquipClub();

            int mixableCount = 0;
            mClubList = new List<InvenClubItem>();
            // GetNextClubItem continues from the position held inside InvenManager, so the loop
            // ends when it returns null.
            for ( ; item != null; item = Singleton<InvenManager>.Instance.GetNextClubItem() ) {
                // Compared by inventory index, so the item being mixed never appears as its own
                // material.
                if ( item.m_shInvenIndex == Singleton<MixItemMgr>.Instance.ClubItem.m_shInvenIndex )
                    continue;
                //  장착중인 클럽은 short + long 으로 처리한다. 여기서 제외시키면 개별 교체가 불가능하다. 
                if ( equipItem != null && item.m_shInvenIndex == equipItem.m_shInvenIndex )
                    continue;
                // Any nonzero lock value excludes the item.
                if ( item.m_Inven.itemLock != 0 )
                    continue;

                mClubList.Add( item );
                // Always equals mClubList.Count; it drives the padding below.
                ++mixableCount;
            }
            mClubList.Sort( new ClubMaterialCompare() );
            // Slots are created in sorted order. Empty slots follow until five exist: with 2
            // mixable clubs, 3 empty slots are added; with 7, none are added.
            foreach ( var data in mClubList ) {
                new UI_MixMaterialBase( this, TextureMgr.AlignOPT.CENTER_MID, data );
            }

            // 재료선택 최소5개 ( mixableCount : 합성가능 클럽 개수 ) 
            for ( int i = mixableCount; i < 5; ++i )
                new UI_MixMaterialBase( this, TextureMgr.AlignOPT.CENTER_MID, null );
        } 
        else if ( Singleton<MixItemMgr>.Instance.IsGolfBagMix ) {
            // Same filters and padding as the club branch, applied to golf bags.
            InvenGolfBagItem itemBag = Singleton<InvenManager>.Instance.GetFirstGolfBagItem();
            InvenGolfBagItem equipItem = Singleton<InvenManager>.Instance.GetEquipGolfBag();

            int mixableCount = 0;
            mGolfBagList = new List<InvenGolfBagItem>();
            for ( ; itemBag != null; itemBag = Singleton<InvenManager>.Instance.GetNextGolfBagItem() ) {
                if ( itemBag.m_shInvenIndex == Singleton<MixItemMgr>.Instance.GolfBagItem.m_shInvenIndex )
                    continue;
                //  장착중인 골프백은 short + long 으로 처리한다. 여기서 제외시키면 개별 교체가 불가능하다. 
                if ( equipItem != null && itemBag.m_shInvenIndex == equipItem.m_shInvenIndex )
                    continue;
                if ( itemBag.m_Inven.itemLock != 0 )
                    continue;

                mGolfBagList.Add( itemBag );
                ++mixableCount;
            }
            mGolfBagList.Sort( new GolfBagMaterialCompare() );
            foreach ( var data in mGolfBagList ) {
                new UI_MixMaterialBase( this, TextureMgr.AlignOPT.CENTER_MID, data );
            }

            // 재료선택 최소5개 ( mixableCount : 합성가능 골프백 개수 ) 
            for ( int i = mixableCount; i < 5; ++i )
                new UI_MixMaterialBase( this, TextureMgr.AlignOPT.CENTER_MID, null );
        }
        else {
            // The cover branch runs whenever neither club nor golf bag mix is set.
            InvenCoverItem itemCover = Singleton<InvenManager>.Instance.GetFirstCoverItem();
            InvenCoverItem equipItem = Singleton<InvenManager>.Instance.GetEquipCover();

            int mixableCount = 0;
            mCoverList = new List<InvenCoverItem>();
            for (; itemCover != null; itemCover = Singleton<InvenManager>.Instance.GetNextCoverItem()) {
                if (itemCover.m_shInvenIndex == Singleton<MixItemMgr>.Instance.CoverItem.m_shInvenIndex)
                    continue;
                //  장착중인 커버는 short + long 으로 처리한다. 여기서 제외시키면 개별 교체가 불가능하다. 
                if (equipItem != null && itemCover.m_shInvenIndex == equipItem.m_shInvenIndex)
                    continue;
                if (itemCover.m_Inven.itemLock != 0)
                    continue;

                mCoverList.Add(itemCover);
                ++mixableCount;
            }
            mCoverList.Sort(new CoverMaterialCompare());
            foreach (var data in mCoverList) {
                new UI_MixMaterialBase(this, TextureMgr.AlignOPT.CENTER_MID, data);
            }

            // 재료선택 최소5개 ( mixableCount : 합성가능 커버 개수 ) 
            for (int i = mixableCount; i < 5; ++i)
                new UI_MixMaterialBase(this, TextureMgr.AlignOPT.CENTER_MID, null);
        }


        // Set after every slot exists, so no selection from an earlier list carries over into this
        // one.
        Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex = -1;
    }

    /// <summary>
    /// The empty body means the base class's DrawPage does not run.
    /// </summary>
    public override void DrawPage() {
        
    }

    public override void Draw(Material mat){
        base.Draw(mat);
    }

    public override void onDestroy(){
        // Cleared before base teardown so MixItemMgr stops referring to this list.
        Singleton<MixItemMgr>.Instance.mMaterialList = null;
        base.onDestroy();
    }
}
