/*
 * Runs the item compose flow for three inventory kinds through one singleton. The constructor
 * parses an XML script: success rates go to MixRateMgr, and grade cost sets and option text tables
 * stay here. Assigning Item picks the kind (club, golf bag or cover) that every per-kind branch
 * reads. Assigning SelectedMaterialInvenIndex picks the material and its GP and STAR cost sets.
 * StartMix(moneyType) sends the request and StartMix() starts the animation. The flow closes in
 * DoMix only after both EndAni and RecvResult have run, and OneShotAniEnd then shows the result.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class MixItemMgr : Singleton<MixItemMgr>
{
    /// <summary>
    /// Mix stages: StartMix() moves to PROGRESS, EndAni to PROGRESS_END and OneShotAniEnd to
    /// RESULT. SetToReady or assigning Item returns to READY.
    /// </summary>
    public enum STATE {
        READY       = 0,
        PROGRESS    = 1,
        PROGRESS_END = 2,
        RESULT      = 3,
    }
    /// <summary>
    /// Target item of the mix. Assign it through Item so that mIsClubMix2 and mState stay in step
    /// with it.
    /// </summary>
    private InvenItemBase mItem;
    public  InvenItemBase MaterialItem;
    /// <summary>
    /// Kind selector read by IsClubMix, IsGolfBagMix and IsCoverMix: 0 is club, 1 golf bag and 2
    /// cover. The Item setter writes it.
    /// </summary>
    public  int mIsClubMix2;

    /// <summary>
    /// Inventory index of the material item. A value of -1 means none is selected and makes
    /// StartMix(moneyType) show a message instead of sending.
    /// </summary>
    public  short mSelectedMaterialInvenIndex;

    /// <summary>
    /// Cost sets for the selected material, one for GP and one for STAR payment, chosen by the
    /// SelectedMaterialInvenIndex setter.
    /// </summary>
    public MixGradeCheckSet mGPCheckSet;
    public MixGradeCheckSet mStarCheckSet;

    /// <summary>
    /// Server outcome set by RecvResult; true only when the result code was 0.
    /// </summary>
    public  bool                mComposeSuccess;

    public  UI_MixItemBlackPanel    mPanelControl;
    public  UI_MixMaterialList      mMaterialList;

    // 제작 결과 
    private NetMessage.CLUBITEM mNewClub;
    private NetMessage.GOLFBAGITEM mNewGolfBag;
    private NetMessage.CORVERITEM mNewCover;		// 클럽 커버 추가.
    /// <summary>
    /// Option index taken from the first option of the item the server returned. OneShotAniEnd uses
    /// it to look up the title key, detail key and grade.
    /// </summary>
    public  int                 mAttachedIndex;
      
    // 상태
    private STATE mState;
    public  int mClickedBtnID = -1;
    // 클럽에서 선택된 성공률 적용 
    private Dictionary<int, MixGradeCheckSet> mClubCheckSetList = new Dictionary<int, MixGradeCheckSet>();

    /// <summary>
    /// Grade check sets per kind, keyed by the Index attribute from the script. Parse fills them,
    /// and a repeated Index makes Dictionary.Add throw, which stops parsing.
    /// </summary>
    private Dictionary<int, MixGradeCheckSet> mBagCheckSetList = new Dictionary<int, MixGradeCheckSet>();

    // 클럽 커버 추가
    private Dictionary<int, MixGradeCheckSet> mCoverCheckSetList = new Dictionary<int, MixGradeCheckSet>();

    // 클럽에서 성공옵션리스팅
    private Dictionary<int, MixOptionList> mClubOptionList = new Dictionary<int, MixOptionList>();
    /// <summary>
    /// Option text tables keyed by option Index. The lookups below return an empty string, 0 or
    /// null for an index that is not in the table.
    /// </summary>
    private Dictionary<int, MixOptionList> mBagOptionList = new Dictionary<int, MixOptionList>();
    private Dictionary<int, MixOptionList> mCoverOptionList = new Dictionary<int, MixOptionList>();

    /// <summary>
    /// Parsing runs once, when the singleton is built. Its bool result is discarded, so a missing
    /// script leaves every table here empty.
    /// </summary>
    public MixItemMgr()
    {
        Parse();
    }

    /// <summary>
    /// Completion flags for the two halves of a mix: the animation (EndAni) and the server reply
    /// (RecvResult). StartMix() clears both, and DoMix acts only once both are set again, so the
    /// order in which they arrive does not matter.
    /// </summary>
    bool    mEndAni = true;
    bool    mRecvResult = true;

    /// <summary>
    /// Begins the visual phase. The state becomes PROGRESS, both flags are cleared and the panel
    /// starts its animation. A UI_TempCover is created over the canvas and the material list is
    /// destroyed; DoMix later destroys the cover through UI_TempCover.Instance.
    /// </summary>
    public void StartMix()
    {
        mState = STATE.PROGRESS;
        mEndAni = false;
        mRecvResult = false;
        if (mPanelControl == null)
        {
            Singleton<LogManager>.Instance.LogError("StartMix: mPanelControl is null");
        }
        mPanelControl.StartMix();
        new UI_TempCover(GuiManager.Instance.Canvas);
		if (mMaterialList == null)
		{
            Singleton<LogManager>.Instance.LogError("StartMix: mMaterialList is null");
		}
		mMaterialList.Destroy();
    }

    /// <summary>
    /// Searches only the club check-set table and returns the first entry whose grade name and cost
    /// type both match, or null when none does.
    /// </summary>
    public MixGradeCheckSet GetGradeCheckSet(string grade, string costType)
    {
        foreach (KeyValuePair<int, MixGradeCheckSet> errValuePair 
                    in mClubCheckSetList)
        {
            if (errValuePair.Value.mTypeName == grade
                && errValuePair.Value.mCostType == costType)
            {
                return errValuePair.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Needs Item to have been assigned, since it reads the target's inventory index directly.
    /// </summary>
    public short GetTargetInvenIndex()
    {
        return mItem.m_shInvenIndex;
    }

    public bool IsClubMix
    {
        get { return mIsClubMix2 == 0; }
    }

    public bool IsGolfBagMix
    {
        get { return mIsClubMix2 == 1; }
    }

    /// <summary>
    /// The else branches below treat any value other than 0 or 1 as cover, but this property is
    /// true only for 2.
    /// </summary>
    public bool IsCoverMix
    {
        get { return mIsClubMix2 == 2; }
    }

    /// <summary>
    /// Returns to READY and has the panel rebuild its list for another material choice.
    /// </summary>
    public void SetToReady()
    {
        mState = STATE.READY;
        mPanelControl.MakeList();
    }

    public bool IsResultState()
    {
        return mState == STATE.RESULT;
    }

    public bool IsReadyState()
    {
        return mState == STATE.READY;
    }

    /// <summary>
    /// Tests the same READY state as IsReadyState.
    /// </summary>
    public bool IsBaseState()
    {
        return mState == STATE.READY;
    }

    public bool IsProgressState()
    {
        return mState == STATE.PROGRESS;
    }

    /// <summary>
    /// On success, writes the new item into the inventory and reassigns Item to the entry that
    /// comes back. The Item setter recomputes the kind and resets mState to READY, so RESULT has to
    /// be set after it. The panel then gets the outcome plus the title key, detail key and option
    /// grade looked up with mAttachedIndex in the current kind's table.
    /// </summary>
    public void OneShotAniEnd()
    {
        if (mComposeSuccess)
        {
            if (IsClubMix)
            {
                Item = Singleton<InvenManager>.Instance.SetClubItem(mNewClub.inventoryIndex, mNewClub);
            }
            else if (IsGolfBagMix)
            {
                Item = Singleton<InvenManager>.Instance.SetGolfBagItem(mNewGolfBag.inventoryIndex, mNewGolfBag);
            }
            else if (IsCoverMix)
            {
                Item = Singleton<InvenManager>.Instance.SetCoverItem(mNewCover.inventoryIndex, mNewCover);
            }
        }

        mState = STATE.RESULT;
        mPanelControl.SetResult(mComposeSuccess, GetTitleKey(mAttachedIndex), GetDetailKey(mAttachedIndex), GetOptionGrade(mAttachedIndex));
    }

    /// <summary>
    /// Valid only after RecvResult has stored the new item. Reads that item's first option, falling
    /// back to the cover item for any kind that is not club or golf bag.
    /// </summary>
    public int GetNewItemComposeIndex()
    {
        if (IsClubMix)
        {
            return mNewClub.option[0].currentIndex;
        }
        else if (IsGolfBagMix)
        {
            return mNewGolfBag.option[0].currentIndex;
        }
        else
        {
            return mNewCover.option[0].currentIndex;
        }
    }
    public NetMessage.ITEM_OPTION GetNewItemOption()
    {
        if (IsClubMix)
        {
            return mNewClub.option[0];
        }
        else if (IsGolfBagMix)
        {
            return mNewGolfBag.option[0];
        }
        else
        {
            return mNewCover.option[0];
        }
    }

    /// <summary>
    /// Animation half of the completion. Marks PROGRESS_END and lets DoMix finish if the server
    /// reply is already in.
    /// </summary>
    public void EndAni()
    {
        mState = STATE.PROGRESS_END;
        mEndAni = true;
        DoMix();
    }

    /// <summary>
    /// Server half of the completion: result code 0 means success and any other value means
    /// failure. The material is removed from the inventory in both cases. The new item for the
    /// current kind is kept and its first option index becomes mAttachedIndex, while the other two
    /// item arguments are not read.
    /// </summary>
    public void RecvResult(int bSuccess, NetMessage.CLUBITEM newClub, NetMessage.GOLFBAGITEM newGolfBag, NetMessage.CORVERITEM newCover)
    {
        mRecvResult = true;

        // NOTI => bSuccess 0 : 성공, 1 : 실패
        mComposeSuccess = (bSuccess == 0) ? true : false;

        // 성공하든 실패하든 소멸
        if (IsClubMix)
        {
            Singleton<InvenManager>.Instance.RemoveCub(mSelectedMaterialInvenIndex);
            mNewClub = newClub;
            // The first option is read even on failure, so the returned item must carry at least
            // one option.
            mAttachedIndex = newClub.option[0].currentIndex;
        }
        else if (IsGolfBagMix)
        {
            Singleton<InvenManager>.Instance.RemoveGolfBag(mSelectedMaterialInvenIndex);
            mNewGolfBag = newGolfBag;
            mAttachedIndex = newGolfBag.option[0].currentIndex;
        }
        else
        {
            Singleton<InvenManager>.Instance.RemoveCover(mSelectedMaterialInvenIndex);
            mNewCover = newCover;
            mAttachedIndex = newCover.option[0].currentIndex;
        }
        // Refreshes the locker scroll only when ScrollY is a UI_LockerClubScroll2; the as-cast
        // yields null for any other scroll type, which is then skipped.
        UI_LockerClubScroll2 tScroll = GolfShopActionMgr.Instance.ScrollY as UI_LockerClubScroll2;
        if (tScroll != null)
        {
            tScroll.Refresh_ForCompose();
        }
        DoMix();
    }
    /// <summary>
    /// Runs only when both flags are true, so whichever of EndAni and RecvResult arrives second
    /// triggers it. It destroys the temp cover and reports compose archive progress as 1 on success
    /// or 0 on failure.
    /// </summary>
    private void DoMix()
    {
        if (mEndAni && mRecvResult)
        {
            UI_TempCover.Instance.Destroy();
            Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eCompose, mComposeSuccess ? 1 : 0);
        }
    }
    /// <summary>
    /// Stores the material index and chooses its cost sets. Club entries 1 and 2 are always loaded
    /// first as the GP and STAR defaults, even for bag or cover mixes, and the indexer throws
    /// KeyNotFoundException if either key is missing. For -1 the defaults stay. Otherwise any entry
    /// in the current kind's table whose name equals the material's rank name and whose cost type
    /// is GP or STAR replaces the matching default. With several matches, the last one enumerated
    /// wins.
    /// </summary>
    public short SelectedMaterialInvenIndex {
        set
        {
            mSelectedMaterialInvenIndex = value;
            Singleton<LogManager>.Instance.LogWarning("Mix Material[" + mSelectedMaterialInvenIndex + "]");

            mGPCheckSet = mClubCheckSetList[1];
            mStarCheckSet = mClubCheckSetList[2];
            if (mSelectedMaterialInvenIndex == -1)
            {
                return;
            }

            if (IsClubMix)
            {
                // The getter returns the field that was just assigned, so this looks up the new
                // material.
                InvenClubItem tMaterialClubItem = Singleton<InvenManager>.Instance.GetClubItem(SelectedMaterialInvenIndex);

                foreach (KeyValuePair<int, MixGradeCheckSet> errValuePair 
                            in mClubCheckSetList)
                {
                    string tRankName = string.Empty;
                    // EnumToString gets the same grade on every pass, so its result does not
                    // change between entries. If it fails, no entry matches and the defaults stay.
                    if (gs.XMLUtil.EnumToString<NetMessage.eITEM_RANK>((int) tMaterialClubItem.m_ItemBase.m_eItemGrade, ref tRankName, "_RANK"))
                    {
                        if (errValuePair.Value.mTypeName == tRankName
                            && errValuePair.Value.mCostType == "GP")
                        {
                            mGPCheckSet = errValuePair.Value;
                        }
                        if (errValuePair.Value.mTypeName == tRankName
                            && errValuePair.Value.mCostType == "STAR")
                        {
                            mStarCheckSet = errValuePair.Value;
                        }
                    }
                }
            }
            else if (IsGolfBagMix)
            {
                InvenGolfBagItem tMaterialGolfBagItem = Singleton<InvenManager>.Instance.GetGolfBagItem(SelectedMaterialInvenIndex);

                foreach (KeyValuePair<int, MixGradeCheckSet> errValuePair
                            in mBagCheckSetList)
                {
                    string tRankName = string.Empty;
                    if (gs.XMLUtil.EnumToString<NetMessage.eITEM_RANK>((int)tMaterialGolfBagItem.m_ItemBase.m_eItemGrade, ref tRankName, "_RANK"))
                    {
                        if (errValuePair.Value.mTypeName == tRankName
                            && errValuePair.Value.mCostType == "GP")
                        {
                            mGPCheckSet = errValuePair.Value;
                        }
                        if (errValuePair.Value.mTypeName == tRankName
                            && errValuePair.Value.mCostType == "STAR")
                        {
                            mStarCheckSet = errValuePair.Value;
                        }
                    }
                }
            }
            else
            {
                InvenCoverItem tMaterialCoverItem = Singleton<InvenManager>.Instance.GetCoverItem(SelectedMaterialInvenIndex);

                // The cover branch searches the cover table.
                foreach (KeyValuePair<int, MixGradeCheckSet> errValuePair
                            in mCoverCheckSetList)
                {
                    string tRankName = string.Empty;
                    if (gs.XMLUtil.EnumToString<NetMessage.eITEM_RANK>((int)tMaterialCoverItem.m_ItemBase.m_eItemGrade, ref tRankName, "_RANK"))
                    {
                        if (errValuePair.Value.mTypeName == tRankName
                            && errValuePair.Value.mCostType == "GP")
                        {
                            mGPCheckSet = errValuePair.Value;
                        }
                        if (errValuePair.Value.mTypeName == tRankName
                            && errValuePair.Value.mCostType == "STAR")
                        {
                            mStarCheckSet = errValuePair.Value;
                        }
                    }
                }
            }
        }
        get { return mSelectedMaterialInvenIndex; }
    }

    /// <summary>
    /// Picks the mix kind from the runtime type: InvenClubItem gives 0, InvenGolfBagItem gives 1
    /// and anything else gives 2. It then resets mState to READY. The value must be non-null
    /// because the log line reads its fields first.
    /// </summary>
    public InvenItemBase Item
    {
        get
        {
            return mItem;
        }
        set
        {
            mItem = value;
            Singleton<LogManager>.Instance.LogWarning("MixItem Item[" + mItem.m_shInvenIndex + " ID:" + mItem.m_iItemID + "]");
            
            if ((mItem as InvenClubItem) != null)
            {
                mIsClubMix2 = 0;
            }
            else if ((mItem as InvenGolfBagItem) != null)
            {
                mIsClubMix2 = 1;
            }
            else
            {
                mIsClubMix2 = 2;
            }
            mState = STATE.READY;
        }
    }

    /// <summary>
    /// Typed views of Item; each returns null when Item is of another kind.
    /// </summary>
    public InvenClubItem ClubItem
    {
        get
        {
            return mItem as InvenClubItem;
        }
    }

    public InvenGolfBagItem GolfBagItem
    {
        get
        {
            return mItem as InvenGolfBagItem;
        }
    }

	// 클럽 커버 추가.
    public InvenCoverItem CoverItem
    {
        get
        {
            return mItem as InvenCoverItem;
        }
    }

    /// <summary>
    /// Enchant rank of the selected material, read from the current kind's inventory entry. Needs a
    /// selected index that exists in that inventory.
    /// </summary>
    public int GetMaterialEnchantRank()
    {
        // get enchant rank
        if (IsClubMix)
        {
            InvenClubItem tMaterialClubItem = Singleton<InvenManager>.Instance.GetClubItem(SelectedMaterialInvenIndex);            
            return tMaterialClubItem.m_Inven.enchantInfo.enchantRank;
        }
        else if (IsGolfBagMix)
        {
            InvenGolfBagItem tMaterialGolfBagItem = Singleton<InvenManager>.Instance.GetGolfBagItem(SelectedMaterialInvenIndex);
            return tMaterialGolfBagItem.m_Inven.enchantInfo.enchantRank;
        }
        else
        {
            InvenCoverItem tMaterialCoverItem = Singleton<InvenManager>.Instance.GetCoverItem(SelectedMaterialInvenIndex);
            return tMaterialCoverItem.m_Inven.enchantInfo.enchantRank;
        }
    }

    /// <summary>
    /// Success rate for the selected material, taken from MixRateMgr, which Parse fills with
    /// per-grade rates. STAR rates are used when bStar is true.
    /// </summary>
    public int GetMixRate(bool bStar)
    {
        // get mix succes RATE
        int tSuccessRate = 0;
        if (IsClubMix)
        {
            InvenClubItem tMaterialClubItem = Singleton<InvenManager>.Instance.GetClubItem(SelectedMaterialInvenIndex);
            tSuccessRate = Singleton<MixRateMgr>.Instance.GetClubRate(tMaterialClubItem, bStar);
        }
        else if (IsGolfBagMix)
        {
            InvenGolfBagItem tMaterialGolfBagItem = Singleton<InvenManager>.Instance.GetGolfBagItem(SelectedMaterialInvenIndex);
            tSuccessRate = Singleton<MixRateMgr>.Instance.GetGolfBagRate(tMaterialGolfBagItem, bStar);
        }
        else
        {
            InvenCoverItem tMaterialCoverItem = Singleton<InvenManager>.Instance.GetCoverItem(SelectedMaterialInvenIndex);
            tSuccessRate = Singleton<MixRateMgr>.Instance.GetCoverRate(tMaterialCoverItem, bStar);
        }
        return tSuccessRate;
    }

    /// <summary>
    /// Same as GetMixRate(bool) but also passes an explicit enchant grade. Here the cover branch
    /// tests IsCoverMix, so a kind value outside 0 to 2 returns 0 instead of a cover rate.
    /// </summary>
    public int GetMixRate(byte enchatGrade, bool bStar)
    {
        int tSuccessRate = 0;
        if (IsClubMix)
        {
            InvenClubItem tMaterialClubItem = Singleton<InvenManager>.Instance.GetClubItem(SelectedMaterialInvenIndex);
            tSuccessRate = Singleton<MixRateMgr>.Instance.GetClubRate(tMaterialClubItem, enchatGrade, bStar);
        }
        else if (IsGolfBagMix)
        {
            InvenGolfBagItem tMaterialGolfBagItem = Singleton<InvenManager>.Instance.GetGolfBagItem(SelectedMaterialInvenIndex);
            tSuccessRate = Singleton<MixRateMgr>.Instance.GetGolfBagRate(tMaterialGolfBagItem, enchatGrade, bStar);
        }
        else if (IsCoverMix)
        {
            InvenCoverItem tMaterialCoverItem = Singleton<InvenManager>.Instance.GetCoverItem(SelectedMaterialInvenIndex);
            tSuccessRate = Singleton<MixRateMgr>.Instance.GetCoverRate(tMaterialCoverItem, enchatGrade, bStar);
        }
        return tSuccessRate;
    }

    /// <summary>
    /// Detail text key of a club option, or an empty string for an unknown index. The golf bag and
    /// cover versions apply the same rule to their own tables.
    /// </summary>
    public string GetClubDetailKey(int index)
    {
        if (mClubOptionList.ContainsKey(index))
        {
            return mClubOptionList[index].mDetailKey;
        }
        return string.Empty;
    }

    public string GetGolfBagDetailKey(int index)
    {
        if (mBagOptionList.ContainsKey(index))
        {
            return mBagOptionList[index].mDetailKey;
        }
        return string.Empty;
    }

    public string GetCoverDetailKey(int index)
    {
        if (mCoverOptionList.ContainsKey(index))
        {
            return mCoverOptionList[index].mDetailKey;
        }
        return string.Empty;
    }

    /// <summary>
    /// Second detail key column (Option_Detail_Key2) of the same option entry.
    /// </summary>
    public string GetClubDetailKey2(int index)
    {
        if (mClubOptionList.ContainsKey(index))
        {
            return mClubOptionList[index].mDetailKey2;
        }
        return string.Empty;
    }

    public string GetGolfBagDetailKey2(int index)
    {
        if (mBagOptionList.ContainsKey(index))
        {
            return mBagOptionList[index].mDetailKey2;
        }
        return string.Empty;
    }

    public string GetCoverDetailKey2(int index)
    {
        if (mCoverOptionList.ContainsKey(index))
        {
            return mCoverOptionList[index].mDetailKey2;
        }
        return string.Empty;
    }

    /// <summary>
    /// Whole cover option entry, or null when the index is unknown.
    /// </summary>
    public MixOptionList GetCoverOption(int index)
    {
        if (mCoverOptionList.ContainsKey(index))
        {
            return mCoverOptionList[index];
        }
        return null;
    }

    /// <summary>
    /// Dispatches by mix kind; any kind other than club or golf bag uses the cover table.
    /// </summary>
    public string GetDetailKey(int index)
    {
        if (IsClubMix)
        {
            return GetClubDetailKey(index);
        }
        else if (IsGolfBagMix)
        {
            return GetGolfBagDetailKey(index);
        }
        else
        {
            return GetCoverDetailKey(index);
        }
    }

    public string GetDetailKey2(int index)
    {
        if (IsClubMix)
        {
            return GetClubDetailKey2(index);
        }
        else if (IsGolfBagMix)
        {
            return GetGolfBagDetailKey2(index);
        }
        else
        {
            return GetCoverDetailKey2(index);
        }
    }

    /// <summary>
    /// Option grade of a club option. It returns 0 for an unknown index, which callers cannot tell
    /// apart from a stored grade of 0.
    /// </summary>
    public int GetClubGrade(int index)
    {
        if (mClubOptionList.ContainsKey(index))
        {
            return mClubOptionList[index].mOptionGrade;
        }
        return 0;
    }

    public int GetCoverGrade(int index)
    {
        if (mCoverOptionList.ContainsKey(index))
        {
            return mCoverOptionList[index].mOptionGrade;
        }
        return 0;
    }

    public int GetGolfBagGrade(int index)
    {
        if (mBagOptionList.ContainsKey(index))
        {
            return mBagOptionList[index].mOptionGrade;
        }
        return 0;
    }

    public int GetOptionGrade(int index)
    {
        if (IsClubMix)
        {
            return GetClubGrade(index);
        }
        else if (IsGolfBagMix)
        {
            return GetGolfBagGrade(index);
        }
        else
        {
            return GetCoverGrade(index);
        }
    }

    /// <summary>
    /// Title key lookups mirror the detail key lookups and return an empty string when the index is
    /// absent.
    /// </summary>
    public string GetClubTitleKey(int index)
    {
        if (mClubOptionList.ContainsKey(index))
        {
            return mClubOptionList[index].mTitleKey;
        }
        return string.Empty;
    }

    public string GetGolfBagTitleKey(int index)
    {
        if (mBagOptionList.ContainsKey(index))
        {
            return mBagOptionList[index].mTitleKey;
        }
        return string.Empty;
    }

    public string GetCoverTitleKey(int index)
    {
        if (mCoverOptionList.ContainsKey(index))
        {
            return mCoverOptionList[index].mTitleKey;
        }
        return string.Empty;
    }

    public string GetClubTitleKey2(int index)
    {
        if (mClubOptionList.ContainsKey(index))
        {
            return mClubOptionList[index].mTitleKey2;
        }
        return string.Empty;
    }

    public string GetGolfBagTitleKey2(int index)
    {
        if (mBagOptionList.ContainsKey(index))
        {
            return mBagOptionList[index].mTitleKey2;
        }
        return string.Empty;
    }

    public string GetCoverTitleKey2(int index)
    {
        if (mCoverOptionList.ContainsKey(index))
        {
            return mCoverOptionList[index].mTitleKey2;
        }
        return string.Empty;
    }

    /// <summary>
    /// OneShotAniEnd calls this with mAttachedIndex, so it reads the table of the kind set by the
    /// last Item assignment.
    /// </summary>
    public string GetTitleKey(int index)
    {
        if (IsClubMix)
        {
            return GetClubTitleKey(index);
        }
        else if (IsGolfBagMix)
        {
            return GetGolfBagTitleKey(index);
        }
        else
        {
            return GetCoverTitleKey(index);
        }
    }

    public string GetTitleKey2(int index)
    {
        if (IsClubMix)
        {
            return GetClubTitleKey2(index);
        }
        else if (IsGolfBagMix)
        {
            return GetGolfBagTitleKey2(index);
        }
        else
        {
            return GetCoverTitleKey2(index);
        }
    }

    /// <summary>
    /// Loads GAMEDATA/ComposeScript and returns false when the file is not found. It then reads
    /// nine sections in a fixed order: success rates, grade check sets and option lists, each for
    /// club, golf bag and cover. Each section has its own try block. A missing attribute, a bad
    /// number or a repeated Index logs the exception and returns at once, so that section may be
    /// partly filled and every later section stays empty.
    /// </summary>
    private bool Parse()
    {
        string ScriptPath = "GAMEDATA/ComposeScript";
        XMLDoc kXMLDoc = new XMLDoc(ScriptPath, false);

        if (kXMLDoc.FileNotFount == true)
        {
            return false;
        }
		// 클럽성공률
        XmlNodeList kListNodes = kXMLDoc.SelectNodes("/db/ClubSuccessRateSet/MaterialType");
        // Each MaterialType row sends its rate to MixRateMgr under its grade. A Cost_Type of
        // exactly STAR goes to the STAR table, and any other value, GP included, goes to the
        // standard one.
        try
        {
            foreach (System.Xml.XmlNode kXmlNode in kListNodes)
            {
                // 강화 목록데이터셋 만들기
                string tMaterial_Grade = kXmlNode.Attributes["Material_Grade"].Value;
                int tEnchant = Int32.Parse(kXmlNode.Attributes["Material_Enchant"].Value);
                // InvariantCulture makes a rate such as 12.5 parse the same on devices whose
                // locale uses a comma as the decimal separator.
                double tRate = double.Parse(kXmlNode.Attributes["Success_Rate"].Value, CultureInfo.InvariantCulture);
                string tCostType = kXmlNode.Attributes["Cost_Type"].Value;
                if (tCostType == "STAR")
                {
                    Singleton<MixRateMgr>.Instance.AddClubRate_STAR(tMaterial_Grade, tRate);
                }
                else
                {
                    Singleton<MixRateMgr>.Instance.AddClubRate(tMaterial_Grade, tRate);
                }
            }

        }
        catch (System.Exception kException)
        {
            Singleton<LogManager>.Instance.LogUnity("MixItemMgr1 Parse Exception : " + kException);
            return false;
        }
        // 골프백성공률
        kListNodes = kXMLDoc.SelectNodes("/db/ClubbagSuccessRateSet/MaterialType");
        try
        {
            foreach (System.Xml.XmlNode kXmlNode in kListNodes)
            {
                // 강화 목록데이터셋 만들기
                string tMaterial_Grade = kXmlNode.Attributes["Material_Grade"].Value;
                int tEnchant = Int32.Parse(kXmlNode.Attributes["Material_Enchant"].Value);
                double tRate = double.Parse(kXmlNode.Attributes["Success_Rate"].Value, CultureInfo.InvariantCulture);
                string tCostType = kXmlNode.Attributes["Cost_Type"].Value;
                if (tCostType == "STAR")
                {
                    Singleton<MixRateMgr>.Instance.AddBagRate_STAR(tMaterial_Grade, tRate);
                }
                else
                {
                    Singleton<MixRateMgr>.Instance.AddBagRate(tMaterial_Grade, tRate);
                }
            }

        }
        catch (System.Exception kException)
        {
            Singleton<LogManager>.Instance.LogUnity("MixItemMgr1 Parse Exception : " + kException);
            return false;
        }

		// 클럽 커버 성공률
        kListNodes = kXMLDoc.SelectNodes("/db/ClubCoverSuccessRateSet/MaterialType");
        try
        {
            foreach (System.Xml.XmlNode kXmlNode in kListNodes)
            {
                // 강화 목록데이터셋 만들기
                string tMaterial_Grade = kXmlNode.Attributes["Material_Grade"].Value;
                int tEnchant = Int32.Parse(kXmlNode.Attributes["Material_Enchant"].Value);
                double tRate = double.Parse(kXmlNode.Attributes["Success_Rate"].Value, CultureInfo.InvariantCulture);
                string tCostType = kXmlNode.Attributes["Cost_Type"].Value;
                if (tCostType == "STAR")
                {
                    Singleton<MixRateMgr>.Instance.AddCoverRate_STAR(tMaterial_Grade, tRate);
                }
                else
                {
                    Singleton<MixRateMgr>.Instance.AddCoverRate(tMaterial_Grade, tRate);
                }
            }

        }
        catch (System.Exception kException)
        {
            Singleton<LogManager>.Instance.LogUnity("MixItemMgr12 Parse Exception : " + kException);
            return false;
        }

		// 클럽타입 목록
        kListNodes = kXMLDoc.SelectNodes("/db/ClubGradeCheckSet/GradeType");
        // Each GradeType row becomes a MixGradeCheckSet keyed by Index. Keys 1 and 2 of the club
        // table also serve as the GP and STAR defaults in the SelectedMaterialInvenIndex setter.
        try
        {

            foreach (System.Xml.XmlNode kXmlNode in kListNodes)
            {
                // 클럽제작등급 만들기
                int tGradeIndex = Int32.Parse(kXmlNode.Attributes["Index"].Value);
                string tMaterialGrahde = kXmlNode.Attributes["Material_Rank"].Value;

                /*
                 * 					<GradeType Index="1" 
                     * 						Material_Rank="S" 
                     * 						Cost_Type="GP"
										    Cost_Value="10000"
                     * 						Grade_Rate_1="100"
										    Grade_Rate_2="0"
										    Grade_Rate_3="0"
										    Grade_Rate_4="0" />
                 */

                string tCostType = kXmlNode.Attributes["Cost_Type"].Value;
                int tCostValue = Int32.Parse(kXmlNode.Attributes["Cost_Value"].Value);
                float tRate_1 = float.Parse(kXmlNode.Attributes["Grade_Rate_1"].Value, CultureInfo.InvariantCulture);
                float tRate_2 = float.Parse(kXmlNode.Attributes["Grade_Rate_2"].Value, CultureInfo.InvariantCulture);
                float tRate_3 = float.Parse(kXmlNode.Attributes["Grade_Rate_3"].Value, CultureInfo.InvariantCulture);
                float tRate_4 = float.Parse(kXmlNode.Attributes["Grade_Rate_4"].Value, CultureInfo.InvariantCulture);

                // Dictionary.Add throws ArgumentException on a repeated Index, and the catch below
                // turns that into a false return.
                mClubCheckSetList.Add(tGradeIndex, new MixGradeCheckSet(tMaterialGrahde, tCostType, tCostValue, tRate_1, tRate_2, tRate_3, tRate_4));
            }
        }
        catch (System.Exception kException)
        {
            Singleton<LogManager>.Instance.LogUnity("MixItemMgr1 Parse Exception33 : " + kException);
            return false;
        }


        // 골프백타입 목록
        kListNodes = kXMLDoc.SelectNodes("/db/ClubbagGradeCheckSet/GradeType");
        try
        {

            foreach (System.Xml.XmlNode kXmlNode in kListNodes)
            {
                // 클럽제작등급 만들기
                int tGradeIndex = Int32.Parse(kXmlNode.Attributes["Index"].Value);
                string tMaterialGrahde = kXmlNode.Attributes["Material_Rank"].Value;

                /*
                 * 					<GradeType Index="1" 
                     * 						Material_Rank="S" 
                     * 						Cost_Type="GP"
										    Cost_Value="10000"
                     * 						Grade_Rate_1="100"
										    Grade_Rate_2="0"
										    Grade_Rate_3="0"
										    Grade_Rate_4="0" />
                 */

                string tCostType = kXmlNode.Attributes["Cost_Type"].Value;
                int tCostValue = Int32.Parse(kXmlNode.Attributes["Cost_Value"].Value);
                float tRate_1 = float.Parse(kXmlNode.Attributes["Grade_Rate_1"].Value, CultureInfo.InvariantCulture);
                float tRate_2 = float.Parse(kXmlNode.Attributes["Grade_Rate_2"].Value, CultureInfo.InvariantCulture);
                float tRate_3 = float.Parse(kXmlNode.Attributes["Grade_Rate_3"].Value, CultureInfo.InvariantCulture);
                float tRate_4 = float.Parse(kXmlNode.Attributes["Grade_Rate_4"].Value, CultureInfo.InvariantCulture);

                mBagCheckSetList.Add(tGradeIndex, new MixGradeCheckSet(tMaterialGrahde, tCostType, tCostValue, tRate_1, tRate_2, tRate_3, tRate_4));
            }
        }
        catch (System.Exception kException)
        {
            Singleton<LogManager>.Instance.LogUnity("MixItemMgr1 Parse Exception33 : " + kException);
            return false;
        }

        // 클럽 커버 타입 목록
        kListNodes = kXMLDoc.SelectNodes("/db/ClubCoverGradeCheckSet/GradeType");
        try
        {

            foreach (System.Xml.XmlNode kXmlNode in kListNodes)
            {
                // 클럽 커버제작등급 만들기
                int tGradeIndex = Int32.Parse(kXmlNode.Attributes["Index"].Value);
                string tMaterialGrahde = kXmlNode.Attributes["Material_Rank"].Value;

                /*
                 * 					<GradeType Index="1" 
                     * 						Material_Rank="S" 
                     * 						Cost_Type="GP"
										    Cost_Value="10000"
                     * 						Grade_Rate_1="100"
										    Grade_Rate_2="0"
										    Grade_Rate_3="0"
										    Grade_Rate_4="0" />
                 */

                string tCostType = kXmlNode.Attributes["Cost_Type"].Value;
                int tCostValue = Int32.Parse(kXmlNode.Attributes["Cost_Value"].Value);
                float tRate_1 = float.Parse(kXmlNode.Attributes["Grade_Rate_1"].Value, CultureInfo.InvariantCulture);
                float tRate_2 = float.Parse(kXmlNode.Attributes["Grade_Rate_2"].Value, CultureInfo.InvariantCulture);
                float tRate_3 = float.Parse(kXmlNode.Attributes["Grade_Rate_3"].Value, CultureInfo.InvariantCulture);
                float tRate_4 = float.Parse(kXmlNode.Attributes["Grade_Rate_4"].Value, CultureInfo.InvariantCulture);

                mCoverCheckSetList.Add(tGradeIndex, new MixGradeCheckSet(tMaterialGrahde, tCostType, tCostValue, tRate_1, tRate_2, tRate_3, tRate_4));
            }
        }
        catch (System.Exception kException)
        {
            Singleton<LogManager>.Instance.LogUnity("MixItemMgr1 Parse Exception33 : " + kException);
            return false;
        }

		// 클럽옵션 목록
        kListNodes = kXMLDoc.SelectNodes("/db/ClubOptionListSet/OptionType");
        // Each OptionType row becomes a MixOptionList keyed by Index. The same 0.0f is passed for
        // every row, and all seven attributes must be present or the row throws.
        try
        {
            foreach (System.Xml.XmlNode kXmlNode in kListNodes)
            {
                int tIndex = Int32.Parse(kXmlNode.Attributes["Index"].Value);
                int tOptionGrade = Int32.Parse(kXmlNode.Attributes["Option_Grade"].Value);
                string tOpDetailKey = kXmlNode.Attributes["Option_Detail_Key"].Value;
                string tOpTitleKey = kXmlNode.Attributes["Option_Title_Key"].Value;
                string tOpDetailKey2 = kXmlNode.Attributes["Option_Detail_Key2"].Value;
                string tOpTitleKey2 = kXmlNode.Attributes["Option_Title_Key2"].Value;
                string tCategory = kXmlNode.Attributes["Option_Category"].Value;

                mClubOptionList.Add(tIndex, new MixOptionList(tIndex, tOptionGrade, 0.0f, tOpDetailKey, tCategory, tOpTitleKey, tOpDetailKey2, tOpTitleKey2));
            }

        }
        catch (System.Exception kException)
        {
            Singleton<LogManager>.Instance.LogUnity("MixItemMgr1 Parse Exception44 : " + kException);
            return false;
        }

        // 골프백옵션목록
        kListNodes = kXMLDoc.SelectNodes("/db/ClubbagOptionListSet/OptionType");
        try
        {
            foreach (System.Xml.XmlNode kXmlNode in kListNodes)
            {
                int tIndex = Int32.Parse(kXmlNode.Attributes["Index"].Value);
                int tOptionGrade = Int32.Parse(kXmlNode.Attributes["Option_Grade"].Value);
                string tOpDetailKey = kXmlNode.Attributes["Option_Detail_Key"].Value;
                string tOpTitleKey = kXmlNode.Attributes["Option_Title_Key"].Value;
                string tOpDetailKey2 = kXmlNode.Attributes["Option_Detail_Key2"].Value;
                string tOpTitleKey2 = kXmlNode.Attributes["Option_Title_Key2"].Value;
                string tCategory = kXmlNode.Attributes["Option_Category"].Value;

                mBagOptionList.Add(tIndex, new MixOptionList(tIndex, tOptionGrade, 0.0f, tOpDetailKey, tCategory, tOpTitleKey, tOpDetailKey2, tOpTitleKey2));
            }

        }
        catch (System.Exception kException)
        {
            Singleton<LogManager>.Instance.LogUnity("MixItemMgr1 Parse Exception55 : " + kException);
            return false;
        }

        // 클럽 커버 옵션목록
        kListNodes = kXMLDoc.SelectNodes("/db/ClubCoverOptionListSet/OptionType");
        try
        {
            foreach (System.Xml.XmlNode kXmlNode in kListNodes)
            {
                int tIndex = Int32.Parse(kXmlNode.Attributes["Index"].Value);
                int tOptionGrade = Int32.Parse(kXmlNode.Attributes["Option_Grade"].Value);
                string tOpDetailKey = kXmlNode.Attributes["Option_Detail_Key"].Value;
                string tOpTitleKey = kXmlNode.Attributes["Option_Title_Key"].Value;
                string tOpDetailKey2 = kXmlNode.Attributes["Option_Detail_Key2"].Value;
                string tOpTitleKey2 = kXmlNode.Attributes["Option_Title_Key2"].Value;
                string tCategory = kXmlNode.Attributes["Option_Category"].Value;

                mCoverOptionList.Add(tIndex, new MixOptionList(tIndex, tOptionGrade, 0.0f, tOpDetailKey, tCategory, tOpTitleKey, tOpDetailKey2, tOpTitleKey2));
            }

        }
        catch (System.Exception kException)
        {
            Singleton<LogManager>.Instance.LogUnity("MixItemMgr1 Parse Exception55 : " + kException);
            return false;
        }

        return true;
    }


    /// <summary>
    /// Sends the compose request for the current kind, with the target index, the material index
    /// and moneyType as an int. With no material selected it shows a message box instead, and
    /// outside READY it does nothing. mState is not changed here; StartMix() without arguments is
    /// what moves it to PROGRESS.
    /// </summary>
    public void StartMix(NetMessage.eMONEY_TYPE moneyType)
    {
        if (SelectedMaterialInvenIndex == -1)
        {
            new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1173"), ConstEHeader.EHTYPE.LOCAL, false, false);
            return;
        }
        if (IsReadyState() == false)
        {
            return;
        }

        if (IsClubMix)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_CLUB_COMPOSE(ClubItem.m_shInvenIndex, mSelectedMaterialInvenIndex, (int)moneyType);
        }
        else if (IsGolfBagMix)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_COMPOSE(GolfBagItem.m_shInvenIndex, mSelectedMaterialInvenIndex, (int)moneyType);
        }
        else
        {
            Singleton<CNetwork>.Instance.GAME_REQ_CORVER_COMPOSE(CoverItem.m_shInvenIndex, mSelectedMaterialInvenIndex, (int)moneyType);
        }

    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    public bool PossibleLower()
    {
        return false;
    }
}
