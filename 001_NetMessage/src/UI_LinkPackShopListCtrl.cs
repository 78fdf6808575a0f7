/*
 * Builds the scrolling row of link package slots. SetLinkShopItems sorts the manager's link
 * package list by sell level and adds one element for each entry that resolves to an in-app
 * product or a goods item. The constructor then scrolls to the active level, turns on snapping,
 * and writes the remaining buy count text and the personal renew end time into
 * UI_LinkPackShopPopup.Instance. Because those writes go through the popup's static instance, the
 * popup must exist before this list is built.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//오른쪽 리스트, UIPackage간 부모 상속이 달라서 이렇게 했음.
//row이동 기타 처리나 상속 등을 정리해서 가져가설라문.

public class UI_LinkPackShopListCtrl : GuiListCtrlX
{
	#region << Constructor and Destructor >>

	public UI_LinkPackShopListCtrl(GuiControl aParent, TextureMgr.AlignOPT alignOpt, float aMarginx, float aMarginy, float aSizeX, float aSizeY)
		: base(aParent, alignOpt, aMarginx, aMarginy, aSizeX, aSizeY, GuiControl.SCALE * 100.0f)
	{
        // Children must exist first, because the positioning below only runs when at least one
        // element was added.
        SetLinkShopItems();   

        if(GetChildCount() > 0)
        {
             //최초 시작위치 셋팅. 설정된 아웃게임 상점 레벨이 있으면 해당 레벨로 이동.
            //Row 시작인덱스가 0부터이므로, -2. GroupLevel이 2부터임.            
            mPosMgr.SetPos((LineWidth) * (Singleton<PackageExpansionManager>.Instance.m_nLinkShopActiveLevel - 2) * -1);
            mPosMgr.Move(0);
            SettingPosition();//화면 Visible 처리.

            mPosMgr.SetUseSnap(true);
        }

        //남은 구매기간 텍스트 갱신. 일반화 처리야.       
        int nLinkRemainCount = Singleton<PackageExpansionManager>.Instance.m_nLinkRemainCount;
        // A negative count from the manager is shown as 0 against the maximum buy count.
        if (nLinkRemainCount < 0)
            nLinkRemainCount = 0;
        UI_LinkPackShopPopup.Instance.mStrRemainResetCount = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Contract_Count_Play"), nLinkRemainCount, Singleton<PackageExpansionManager>.Instance.m_nLinkMaxBuyingAbleCount);

        PackageExpansionData aLastData = Singleton<PackageExpansionManager>.Instance.GetLinkPackageDataLastBuyLevel();

        // With no last-bought data the span stays zero, so the end time equals the last buy time.
        // With a renew value of 24, the end falls exactly one day after the last purchase.
        TimeSpan aRenewTime = new TimeSpan(0, 0, 0);
        DateTime aLinkLastBuyTime = Singleton<PackageExpansionManager>.Instance.m_LinkLastBuyTime;
        if(aLastData != null)
        { 
            aRenewTime = new TimeSpan(aLastData.m_RenewBuyLogHour, 0, 0);           
        }
        UI_LinkPackShopPopup.Instance.mRemainMyEndTime = aLinkLastBuyTime.Add(aRenewTime);
    }

	#endregion

	#region << Creation of Scroll Elements >>

	void SetLinkShopItems()
	{
        //레벨 확장으로 하드코딩 제거.  Message = INFO_NOMAL

        //리스트 정렬
        PackageExpansionLinkDataCompare tDataCompare = new PackageExpansionLinkDataCompare();        
        List<PackageExpansionData> tListLinkPackage = Singleton<PackageExpansionManager>.Instance.GetListLinkPackageExpansion() ;
        tListLinkPackage.Sort(tDataCompare);
       

        for (int i = 0; i < tListLinkPackage.Count; i++)
        {
            // In-app entries are kept only when the store has data for the shop ID and the billing
            // type matches the current service type. A skipped entry leaves no gap in the row.
            if (tListLinkPackage[i].m_eMoneyType == gs.eMoneyType.MICROTARNSACTION)
            {
                InAppData tInAppData = Singleton<InAppManager>.Instance.GetInAppData(tListLinkPackage[i].m_nShopID);
                if (tInAppData == null || tListLinkPackage[i] == null || Singleton<InAppManager>.Instance.ServiceType != tListLinkPackage[i].m_eBllingType)
                    continue;
                
                AddChild(new UI_LinkPackShopListCtrlElement(this, TextureMgr.AlignOPT.CENTER_MID, tInAppData, Singleton<PackageExpansionManager>.Instance.IsLuckyPack(tInAppData._nShopId)));
            }
            else
            {
                // Other entries need a goods record under the same shop ID, or they are skipped.
                GoodsBase tGoods = Singleton<GoodsManager>.Instance.GetGoods(tListLinkPackage[i].m_nShopID);
                if (tGoods == null)
                    continue;

                AddChild(new UI_LinkPackShopListCtrlElement(this, TextureMgr.AlignOPT.CENTER_MID, tGoods, Singleton<PackageExpansionManager>.Instance.IsLuckyPack(tGoods.m_iGoodsID)));
            }
        }
	}
   

	#endregion

	#region << Inherited Members of GuiListCtrl >>

	public override void Update(int timeElapsed)
	{
        base.Update(timeElapsed);

        int aCurRow;        
        // Under one line width the row is forced to 0. Beyond that the distance is rounded, so a
        // position of -260 with a width of 100 gives 2.6, which is row 3.
        if (Mathf.Abs(mPosMgr.Pos) < mLineWidth)
        {
            aCurRow = 0;//0 에서 0.xx로 갈때, mPosMgr.Row 순서로 호출하면 1로 나온다. 
        }
        else
            aCurRow = Mathf.RoundToInt(Mathf.Abs(mPosMgr.Pos) / mLineWidth); //0.5 올림. 1,2,3...로 갑니다.
	}    

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        base.onDestroy();
    }
	#endregion
}
