/// <summary>
/// Shows one full-screen sponsor contract screen at a time over a dimmed backdrop. Each constructor
/// destroys any existing Instance, clears the manager's contract mission list, sizes itself to the
/// screen on the GUI canvas and registers itself in both the static Instance and
/// SponsorManager.mSponsorContractBG before building its children. The SPONSOR2_LIST constructor
/// adds a request button and the SPONSOR2_INFO one adds a cancel button. Both add a close button,
/// plus an icon button only when the sponsor ID is in mDicSponsorInfo, and onDestroy clears both
/// references.
/// </summary>
public class UI_SponsorContractBG : GuiControl
{
    public static UI_SponsorContractBG Instance = null;

    public UI_SponsorContractBG(NetMessage.SPONSOR2_LIST data)
    {
        // Only one contract screen may exist, so the old one is destroyed before this one takes
        // the static slot.
        if (Instance != null)
        {
            Instance.Destroy();
        }

        // Cleared before the contract child is built, so the list starts empty for this screen.
        Singleton<SponsorManager>.Instance.mContractMissionList.Clear();

        OriginalInfo info = TextureMgr.AdjRect(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height));
        Init(GuiManager.Instance.Canvas, info);

        Singleton<SponsorManager>.Instance.mSponsorContractBG = this;

        Instance = this;

        new UI_SponsorContract(this, data);

        new UI_SponsorContractClose(this, TextureMgr.AlignOPT.CENTER_MID, 430, -264);
        new UI_ContractReqBtn(this, TextureMgr.AlignOPT.CENTER_MID, 0, 210);

        // ContainsKey is checked first, so an unknown sponsor2ID leaves out the icon instead of
        // throwing on the indexer.
        if (Singleton<SponsorManager>.Instance.mDicSponsorInfo.ContainsKey(data.sponsor2ID))
        {
            new UI_SponsorIconBtn(this, TextureMgr.AlignOPT.CENTER_MID, 361.5f, -175f, Singleton<SponsorManager>.Instance.mDicSponsorInfo[data.sponsor2ID].mInfoSponsorIcon);
        }
    }

    public UI_SponsorContractBG(NetMessage.SPONSOR2_INFO data)
    {
        if (Instance != null)
        {
            Instance.Destroy();
        }

        Singleton<SponsorManager>.Instance.mContractMissionList.Clear();

        OriginalInfo info = TextureMgr.AdjRect(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height));
        Init(GuiManager.Instance.Canvas, info);

        Singleton<SponsorManager>.Instance.mSponsorContractBG = this;

        Instance = this;

        new UI_SponsorContract(this, data);

        new UI_SponsorContractClose(this, TextureMgr.AlignOPT.CENTER_MID, 430, -264);
        new UI_ContractCancelBtn(this, TextureMgr.AlignOPT.CENTER_MID, 300, 210);

        if (Singleton<SponsorManager>.Instance.mDicSponsorInfo.ContainsKey(data.sponsor2ID))
        {
            new UI_SponsorIconBtn(this, TextureMgr.AlignOPT.CENTER_MID, 362, -175f, Singleton<SponsorManager>.Instance.mDicSponsorInfo[data.sponsor2ID].mInfoSponsorIcon);
        }
    }

    public override void Draw(UnityEngine.Material mat)
    {
        // Dims the whole screen with 30% black before base.Draw runs.
        TextureMgr.Instance.DrawSolidRect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height,
            new UnityEngine.Color(0, 0, 0, 0.3f));
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        Singleton<SponsorManager>.Instance.mSponsorContractBG = null;
        Instance = null;
    }
}
