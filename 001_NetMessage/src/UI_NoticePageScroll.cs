/*
 * Horizontal pager that builds a UI_NoticePage for each page of a category, using the manager's
 * shared page enumerator. It adds a row of page-indicator icons when there is more than one page,
 * and on each update marks the icon for the current page.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_NoticePageScroll : GuiScrollX_EX1
{
    TexInfo m_texCurPage = TaiManager.Instance.GetInfo( "ios_img_help_pagemark" );
    TexInfo m_texPage = TaiManager.Instance.GetInfo( "ios_img_help_pagemark" );

	List<UI_NoticePageIcon> m_listUIPageIcon = new List<UI_NoticePageIcon>();

	public UI_NoticePageScroll( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
							   float sizex, float sizey, float pageSize, NoticeStruct.NOTICE_CATEGORY eCategory )
	: base( parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
	{
		// 노티스 페이지 생성
		// 1. notice category 에 해당하는 페이지 정보 요청
		NoticePage pPage = Singleton<NoticeManager>.Instance.GetFirstNoticePage( eCategory );
		
		List<UI_NoticePage> randomNoticePageList = new List<UI_NoticePage>();
		
		while( pPage != null )
		{
			// only random notice page
			UI_NoticePage uiPage = new UI_NoticePage( this, marginx, marginy, sizex, sizey, pPage );
			randomNoticePageList.Add( uiPage );
			
			pPage = Singleton<NoticeManager>.Instance.GetNextNoticePage( eCategory );
		}


		// 랜덤으로 보여줄 페이지 선택
		if( 0 < randomNoticePageList.Count )
		{
			// 노티스 풍선 보일때만
			if( eCategory != NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_FIRST
				&&  Singleton<NoticeManager>.Instance.m_NoticeBallon.IsShowIcon() )
			{

				UI_NoticePage ranUIPage = randomNoticePageList[Random.RandomRange( 0, randomNoticePageList.Count - 1 )];
			}
		}

		// page icon
		// 페이지 이미지 위치에 대한 정보가 xml 파일에 없기 때문에 하드코딩 했습니다. 
		float gap = 22f;
		float pageIconSpace = gap + 5f;  // 사이 공안
		float iconSelectPosY = -( gap * mTotalPage + 5f * ( mTotalPage - 1 ) )/ 2 + 11f;

		m_listUIPageIcon.Clear();
		if( mTotalPage >  1 )
		{
			for( int i = 0; i < mTotalPage; ++i )
			{
				m_listUIPageIcon.Add( new UI_NoticePageIcon( mParentControl, TextureMgr.AlignOPT.CENTER_MID, iconSelectPosY + pageIconSpace * i, /*y*/100,  i +1 ) );
			}
		}

        mDrawPage = false;
	}
	
	public override void Draw( Material mat )
	{
		float scale = TextureMgr.Instance.SCALE;
		
		base.Draw( mat );
	}
	
	public override void Update( int timeElapsed )
	{
		base.Update( timeElapsed );

		// Skips when there are no icons (one page) or when the icon count no longer matches the
		// page count, so indexing the list cannot go out of range.
		if( m_listUIPageIcon == null || mTotalPage <= 1 || mTotalPage != m_listUIPageIcon.Count )
			return;

		for( int i =0; i < mTotalPage; i++ )
		{
			m_listUIPageIcon[i].Selected = (mCurPage == i);
		}
	}
}
