/// <summary>
/// Old GUI button of the level packages on the game board, shown while a reward waits: it opens the
/// level package popup. The level reward answers refresh it through Instance.
/// </summary>
public class UI_LevelPackageBtn : Gui2ImgBtn
{
	public static UI_LevelPackageBtn Instance;

	private int m_nPackageIndex;

	public UI_LevelPackageBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int packageIndex)
		: base(parent, "ios_btn_levelpackage_normal", "ios_btn_levelpackage_click", alignOpt, marginx, marginy)
	{
		Instance = this;
		m_nPackageIndex = packageIndex;
		mDrawNewMark = true;
	}

	public override void Refresh()
	{
		base.Refresh();
		mDrawNewMark = Singleton<LevelPackageMgr>.Instance.IsCompleteReward();
	}

	public override void ClickAction()
	{
		UI_LevelPackage popup = UIManager.Instance.Push<UI_LevelPackage>("LevelPackage/LevelPackage", false, false);
		if (popup != null)
			popup.InitTab(m_nPackageIndex);
	}

	public override void onDestroy()
	{
		if (Instance == this)
			Instance = null;
		base.onDestroy();
	}
}
