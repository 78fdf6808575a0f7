/*
 * Draws the local player's info panel: flag, grade name, level, nickname and an experience gauge.
 * Each Draw reads these from RoomManager's MyPlayer, so changes show without rebuilding. Children
 * are drawn afterwards by base.Draw, on top of the panel.
 */
using UnityEngine;

public class UI_MenuBottomMyInfos : GuiControl
{
	private TexInfo _texMyInfosBg;
	private TexInfo _texCountryMark;

	private TexInfo _texGradeBg;
	private TexInfo _texGrade;

	private float _alpha;
	/// <summary>
	/// Divided by 1000 in Draw, so 5000 gives the alpha 5 used for every color here.
	/// </summary>
	private float _viewAlpha = 5000;

	public UI_MenuBottomMyInfos(GuiControl parent)
	{
		_texMyInfosBg = TaiManager.Instance.GetInfo("ios_img_main_underbar_name");
		_texCountryMark = Singleton<LocalizedMgr>.Instance.GetCountryFlag(Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode);


		byte grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
		_texGradeBg = TaiManager.Instance.GetInfo(gs.gsString.GradeBGImgName(grade));
		_texGrade = TaiManager.Instance.GetInfo(gs.gsString.GradeImgName(grade));

		// The panel is sized to its background image and placed at the parent's top-left.
		OriginalInfo _info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, _texMyInfosBg.Width, _texMyInfosBg.Height);
		Init(parent, _info);
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		_alpha = _viewAlpha * 1f / 1000f;

		Color caScreenRank = new Color(1.0f, 0.7f, 0.0f, _alpha);
		Color caScreenWhite = new Color(1f, 1f, 1f, _alpha);

		TextureMgr.Instance.DrawInfo(_texMyInfosBg, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), new Color(1f, 1f, 1f, _alpha), TextureMgr.AlignOPT.LEFT_TOP);

		// 국기
		_texCountryMark = Singleton<LocalizedMgr>.Instance.GetCountryFlag(Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode);
		// The flag is looked up again each frame, so a changed national code shows at once, and it
		// is drawn at 40% size.
		TextureMgr.Instance.DrawInfo(_texCountryMark, new Vector2(mRect.x + 22 * scale, mRect.y + 6 * scale), new Vector2(0.4f, 0.4f), new Color(1f, 1f, 1f, _alpha), TextureMgr.AlignOPT.LEFT_TOP);

		// 등급
		int grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
		string strGrade = gs.gsString.UserGrade((NetMessage.eCHAR_GRADE)grade);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 63 * scale, mRect.y + 10 * scale, strGrade, caScreenWhite, TextureMgr.AlignOPT.LEFT_TOP);

		// Level
		string Level = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_136") + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 22 * scale, mRect.y + 38 * scale, Level, caScreenWhite, TextureMgr.AlignOPT.LEFT_TOP);

		// 닉네임
		string nickName = Singleton<RoomManager>.Instance.MyPlayer.LoginID;
		TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 100 * scale, mRect.y + 38 * scale, nickName, caScreenRank, TextureMgr.AlignOPT.LEFT_TOP);

		// 경험치 게이지
		int currentExp = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.exp;

		int nNeedExp = 0;
		// Without level data for the current level, neither the exp text nor the gauge is drawn.
		LevelInfoSt levelInfo = Singleton<CLevelData>.Instance.GetInfo(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);
		if (levelInfo != null)
		{
			nNeedExp = levelInfo.needExp;

			// N% 를 표시하는 박스 중앙점은 게이지 끝부분
			string strPersent = string.Format("{0:0}%", (float)currentExp / (float)nNeedExp * 100f);
			string strExp = "###4" + currentExp + "###4/" + nNeedExp;

			// The percent rounds to a whole number, so 250 of 1000 exp shows 25%. With needExp 0
			// the float division gives Infinity or NaN instead of throwing.
			TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 205 * scale, mRect.y + 90 * scale, strPersent, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawFont("font20", mRect.x + 22 * scale, mRect.y + 73 * scale, strExp, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 2);


			TextureMgr.Instance.DrawSolidRect(mRect.x + 22 * scale, mRect.y + 95 * scale, mRect.x + 202 * scale, mRect.y + 105 * scale, Color.white);
			// The gauge track is 180 scaled units wide, from 22 to 202; the orange fill spans
			// exp/needExp of it, so 250/1000 gives 45 and ends at 67.
			float excessRate = (((float)currentExp / (float)nNeedExp) * 180);
			TextureMgr.Instance.DrawSolidRect(mRect.x + 22 * scale, mRect.y + 95 * scale, mRect.x + (22 + excessRate) * scale, mRect.y + 105 * scale, gs.gsColor.Orange);
		}

		base.Draw(mat);
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
	}
}
