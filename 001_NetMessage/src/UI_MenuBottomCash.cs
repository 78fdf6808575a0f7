/// <summary>
/// Shop button in the bottom menu. A click always opens the in-app shop on the drink category.
/// </summary>
public class UI_MenuBottomCash : Gui2ImgBtn
{
	//////////////////////////////////////////////////////
	// public 생성자/파괴자
	//////////////////////////////////////////////////////
	public UI_MenuBottomCash(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
		: base(parent, imgName, downImage, alignOpt, marginx, marginy, eType, 1f)
	{
		// alpha 값으로 비활성화 상태 여부 처리
		mImgScale = 0.8f;
	}

	//////////////////////////////////////////////////////
	// public 함수
	//////////////////////////////////////////////////////
	/// <summary>
	/// 버튼을 눌렀을때 액션
	/// </summary>
	public override void ClickAction()
	{
		base.ClickAction();
		// The 0 is passed as the second argument of InAppOpen.
		Singleton<InAppManager>.Instance.InAppOpen(
			InAppData.eCategory.CATEGORY_DRINK, 0);
	}
}
