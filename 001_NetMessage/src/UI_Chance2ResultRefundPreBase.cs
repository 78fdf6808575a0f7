/// <summary>
/// Plays a one-shot refund animation and keeps its type and amount; its AfterFunc only adds a close
/// button at the shared result offset.
/// </summary>
public class UI_Chance2ResultRefundPreBase : GuiOneShotAni
{
	private byte _type;

	private int _nValue;

	public UI_Chance2ResultRefundPreBase(GuiControl parent, string strAniName, UnityEngine.Vector2 aniPos, FuncAfterOneShotAni afterFunc, byte type, int nValue)
		: base(parent, strAniName, aniPos, afterFunc, false, 0, true)
	{
		_type = type;
		_nValue = nValue;
	}

	public void AfterFunc()
	{
		new UI_Chance2ResultClose(mParentControl, TextureMgr.AlignOPT.CENTER_MID, 150f, -235f);
	}
}
