/*
 * Shows a popup for buying extra inventory slots, either for golf clubs and clothes or for use
 * items. Initalize reads the current and maximum slot counts and the price row for the next step
 * from InvenManager. It then fills a one-slot button and a multi-slot button, or shows a
 * full-inventory state with only an OK button. The two button handlers check that the player can
 * afford the price shown. If not, they open the in-app shop for that currency; otherwise they send
 * the expansion request and close. Initalize must run before either handler, since both read
 * mType, mInvenInfo and mMaxExtensionCount, which it sets.
 */
using UnityEngine;
using gs;


public class UIInvenExtension : UIBase
{
		public UIText						m_Title = null;
		public UIText						m_LockerExtensionText = null;
		public UIText						m_Explantion = null;
		public UIText						m_ExtensionText_1 = null;
		public UnityEngine.UI.Image			m_PriceMoneyType_1 = null;
		public UIText						m_PriceText_1 = null;
		public UnityEngine.UI.Button		m_PriceBtn_10 = null;
		public UIText						m_ExtensionText_10 = null;
		public UnityEngine.UI.Image			m_PriceMoneyType_10 = null;
		public UIText						m_PriceText_10 = null;

		/// <summary>
		/// Price row for the next expansion, looked up by the current slot count. m_nBuy_Value is
		/// the price of one slot and m_eType is the currency.
		/// </summary>
		InvenInfo							mInvenInfo   = null;
		private int							mCurCount = 0;
		private int							mMaxInvenCount = 0;

		private const int					CONST_MAX_EXTENSION_LOCKER_LEFT = 1;
		private const int					CONST_MAX_EXTENSION_LOCKER_RIGHT = 10;
		/// <summary>
		/// Number of slots the right button buys: the maximum minus the current count, capped at
		/// CONST_MAX_EXTENSION_LOCKER_RIGHT in Initalize.
		/// </summary>
		private int							mMaxExtensionCount;

		private Sprite						mPriceSprite = null;

		private ITEM_TYPE					mType;

		public GameObject					m_GroupBtn = null;
		public GameObject					m_OKBtn = null;
		public GameObject					m_LineObj = null;

		public UIInvenExtension( )
		{
		}

		public override bool IsPopup
		{
				get
				{
						return true;
				}
		}

		public void	 Initalize( ITEM_TYPE type )
		{
				// Clears any open message box before the popup fills in.
				CUtil.Instance.RemoveMessageBox( );

				mType = type;

				// Any other item type sets no counts here, so on a first call mInvenInfo stays
				// null and the popup falls into the full-inventory state.
				switch ( mType )
				{
						case ITEM_TYPE.IT_GOLFEQUIPMENT:	case ITEM_TYPE.IT_GOLFCLOTHES:
						{
								m_Explantion.text	= Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_405" );
									
							mCurCount = Singleton<InvenManager>.Instance.GetClubMaxInventoryCount( );
							mInvenInfo		=	Singleton<InvenManager>.Instance.GetClubInvenInfo( mCurCount );
							mMaxInvenCount	=	Singleton<InvenManager>.Instance.GetClubInvenInfoMaxCount( );
						}
								break;
						case ITEM_TYPE.IT_USE:
						{
								m_Explantion.text	= Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_406" );

								mCurCount = Singleton<InvenManager>.Instance.GetUseMaxInventoryCount( );
								mInvenInfo		=	Singleton<InvenManager>.Instance.GetUseInvenInfo( mCurCount );
								mMaxInvenCount	=	Singleton<InvenManager>.Instance.GetUseInvenInfoMaxCount( );
						}
								break;
				}
			
				m_LockerExtensionText.text	= string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2342" ), mCurCount, mMaxInvenCount );

			    // For example, 40 current slots with a maximum of 60 gives 20, which is later
			    // capped to 10; 55 with a maximum of 60 gives 5.
			    mMaxExtensionCount = mMaxInvenCount-mCurCount;

				//다음 키가 있으면 (즉, MAX 칸수보다 구매할 칸수가 적으면 ) 구매 창 활성화 
				if ( mInvenInfo != null && mInvenInfo.m_nNextKey != 0 )
				{
						mPriceSprite = UIManager.GetPriceSprite( mInvenInfo.m_eType );
					
					// Limits one purchase to at most 10 slots.
					if (mMaxExtensionCount > CONST_MAX_EXTENSION_LOCKER_RIGHT)
					{
						mMaxExtensionCount = CONST_MAX_EXTENSION_LOCKER_RIGHT;
					}

					// 1칸만 구매할 수있는 경우는 1칸만 
					if (mMaxExtensionCount == CONST_MAX_EXTENSION_LOCKER_LEFT)
					{
						SetBtn( m_ExtensionText_1, m_PriceMoneyType_1, m_PriceText_1, CONST_MAX_EXTENSION_LOCKER_LEFT);
						m_PriceBtn_10.gameObject.SetActive(false);
					}
					else
					{
						// 버튼이 모두 보이는 상태일 때만 왼쪽 버튼은 1칸으로 라벨값과 구매값 설정 
						SetBtn( m_ExtensionText_1, m_PriceMoneyType_1, m_PriceText_1, CONST_MAX_EXTENSION_LOCKER_LEFT );
						// The right button's label and price use the capped count, so with 10
						// slots at 50 each it shows 500.
						SetBtn( m_ExtensionText_10, m_PriceMoneyType_10, m_PriceText_10, mMaxExtensionCount );
						m_PriceBtn_10.gameObject.SetActive(true);
					}
					
						SetExtensionMAX( false );
				}
				else
				{
						SetExtensionMAX( true );
				}
		}

		/// <summary>
		/// true hides the buttons, explanation and divider, and shows only OK with the
		/// full-inventory text. false reverses this.
		/// </summary>
		void	SetExtensionMAX( bool isMAX )
		{
				if ( isMAX == true )
				{
						m_LockerExtensionText.text = Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_453" );
						m_GroupBtn.gameObject.SetActive( false );
						m_Explantion.gameObject.SetActive( false );
						m_LineObj.gameObject.SetActive( false );
						m_OKBtn.SetActive( true );
				}
				else
				{
						m_GroupBtn.gameObject.SetActive( true );
						m_Explantion.gameObject.SetActive( true );
						m_LineObj.gameObject.SetActive( true );
						m_OKBtn.SetActive( false );
				}
		}

		void	SetBtn( UIText extensionText, UnityEngine.UI.Image priceType, UIText priceText, int ExtensionCount )
		{
				// 탭 글귀 설정 
				extensionText.text = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2242" ), ExtensionCount );
				// 타입 스프라이트 
				priceType.sprite = mPriceSprite;
				// 가격 문자 설정 
				int beforeExtensionCount = mInvenInfo.m_nBuy_Value * ExtensionCount;

				if ( CUtil.Instance.CheckPriceCondition( beforeExtensionCount, mInvenInfo.m_eType ) == false )
				{
						priceText.color = Color.red;
				}
				else
				{
						priceText.color = Color.white;
				}
				priceText.text = string.Format( "{0}", beforeExtensionCount );
		}

		public void OnExtensionLeft( )
		{
				// The left button buys one slot, so only the single-slot price is checked.
				if ( CUtil.Instance.CheckPriceCondition( mInvenInfo.m_nBuy_Value, mInvenInfo.m_eType ) == false )
				{
						OnInApp( );
						return;
				}

				if ( mType == ITEM_TYPE.IT_GOLFEQUIPMENT || mType == ITEM_TYPE.IT_GOLFCLOTHES )
				{
						// Sends the player's current slot count together with the number of slots
						// to add.
						Singleton<CNetwork>.Instance.GAME_REQ_GOLFINVENTORY_EXPANSION(	Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.golfInventoryCount,
																						CONST_MAX_EXTENSION_LOCKER_LEFT ); 
				}
				else if ( mType == ITEM_TYPE.IT_USE )
				{
						Singleton<CNetwork>.Instance.GAME_REQ_USEINVENTORY_EXPANSION(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.useInventoryCount, CONST_MAX_EXTENSION_LOCKER_LEFT ); 
				}
				
				// Closes the popup right after the request is sent.
				Pop( true );
		}

		public void OnExtensionRight( )
		{
				// Checks the same total that SetBtn showed on the right button.
				if ( CUtil.Instance.CheckPriceCondition( mInvenInfo.m_nBuy_Value * mMaxExtensionCount, mInvenInfo.m_eType ) == false )
				{
						OnInApp( );
						return;
				}

				if ( mType == ITEM_TYPE.IT_GOLFEQUIPMENT || mType == ITEM_TYPE.IT_GOLFCLOTHES )
				{
						Singleton<CNetwork>.Instance.GAME_REQ_GOLFINVENTORY_EXPANSION(	Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.golfInventoryCount,
																						mMaxExtensionCount ); 
				}
				else if ( mType == ITEM_TYPE.IT_USE )
				{
						Singleton<CNetwork>.Instance.GAME_REQ_USEINVENTORY_EXPANSION(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.useInventoryCount, mMaxExtensionCount ); 
				}

				Pop( true );
		}

		/// <summary>
		/// Opens the shop category matching the expansion's currency. Other price types open
		/// nothing.
		/// </summary>
		void OnInApp( )
		{
				switch ( mInvenInfo.m_eType )
				{
				case PRICE_TYPE.PRICE_TYPE_STAR:
						Singleton<InAppManager>.Instance.InAppOpen( InAppData.eCategory.CATEGORY_SP , 0 , true );
						break;
				case PRICE_TYPE.PRICE_TYPE_GOLD:
						Singleton<InAppManager>.Instance.InAppOpen( InAppData.eCategory.CATEGORY_GP , 0 , true );
						break;
				}
		}


		/// <summary>
		/// OnEnter and OnExit only pass through to UIBase.
		/// </summary>
		public	override	void	OnEnter( )
		{
				base.OnEnter( );
		}

		public	override	void	OnExit( )
		{
				base.OnExit( );
		}
}
