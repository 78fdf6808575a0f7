/*
 * Draws the long-putting HUD at the lower left: a countdown and one status row per round of the
 * current hole. Update shows or hides it according to the game UI and the shot gauge, then calls
 * LongPutting.RemainTimeTick, so the putt clock advances only while this control is updated. Draw
 * reads the local player's LongPuttingHallScore and the limit table from the LongPutting
 * singleton, and picks each row's look by comparing its time with the current limit.
 */
using System;
using UnityEngine;

public class UI_SpecialGameModeInfo : GuiControl
{
    /// <summary>
    /// The control's size is taken from this background texture.
    /// </summary>
    private TexInfo m_texTimeBG = TaiManager.Instance.GetInfo("Custom_long_ingame_time_bg");
    /// <summary>
    /// Three status textures, with suffixes 00 to 02, chosen per row in Draw.
    /// </summary>
    private TexInfo[] m_texArrayScoreStatus = new TexInfo[3];

    public UI_SpecialGameModeInfo(float aX, float aY)
    {
        OriginalInfo rect = TextureMgr.AdjRect((GuiControl) GuiManager.Instance.Canvas, TextureMgr.AlignOPT.LEFT_BOT, aX, aY, (float) this.m_texTimeBG.Width, (float) this.m_texTimeBG.Height);
        this.Init(GuiManager.Instance.Canvas, rect);
        for (int index = 0; index < 3; ++index)
        {
            this.m_texArrayScoreStatus[index] = TaiManager.Instance.GetInfo("Custom_long_ingame_time_result_0" + index);
        }
    }

    /// <summary>
    /// Visibility follows the same condition RemainTimeTick checks before it handles a time-out.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        bool flag = false;
        if ((UnityEngine.Object) CPlayerManager.CurPlayerInstance() && CPlayerManager.CurPlayerInstance().IsShowGameUI() && !CEngine.Instance.IsGaugeRunState())
            flag = true;
        if (this.mIsShow && !flag)
            this.Hide();
        else if (!this.mIsShow && flag)
            this.Show();
        base.Update(timeElapsed);
        Singleton<LongPutting>.Instance.RemainTimeTick();
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // Nothing beyond the base control is drawn unless the current player is the local player.
        if ((UnityEngine.Object) CPlayerManager.CurPlayerInstance() == (UnityEngine.Object) null)
            return;
        if (!CPlayerManager.CurPlayerInstance().IsMyPlayer())
            return;
        if ((UnityEngine.Object) CPlayerManager.MyPlayerInstance() == (UnityEngine.Object) null)
            return;
        LongPuttingHallScore hallResult = Singleton<LongPutting>.Instance.GetHallResult(Singleton<RoomManager>.Instance.MyPlayer.LoginID);
        int holeNumber = CTerrain.Instance().GetHoleNumber();
        // The shot count is 1-based, so with three limits the fourth shot and later hide the timer
        // and the rows.
        if (Singleton<LongPutting>.Instance.m_nArrayPuttingLimitTimes.Length <= CPlayerManager.MyPlayerInstance().GetShotCount() - 1)
            return;
        TextureMgr.Instance.DrawInfo(this.m_texTimeBG, this.mRect.center.x, this.mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        float num1 = 0.0f * GuiControl.SCALE;
        float num2 = 38.6f * GuiControl.SCALE;
        // The remaining time is rounded to whole seconds.
        string str1 = string.Format("{0:0}", Singleton<LongPutting>.Instance.m_fRemainTime);
        int num3 = CPlayerManager.MyPlayerInstance().GetShotCount() - 1;
        // The current round's limit in milliseconds, e.g. 10 s gives 10000; every row is compared
        // with this one limit.
        int num4 = Singleton<LongPutting>.Instance.m_nArrayPuttingLimitTimes[num3] * 1000;
        for (int index = 0; index < 3; ++index)
        {
            float num5 = 0.5f * GuiControl.SCALE;
            // Rows are 27 units apart, scaled.
            float num6 = (float) (27 * index) * GuiControl.SCALE;
            if (hallResult != null)
            {
                float puttingRangeRemainRecord = hallResult.GetPuttingRangeRemainRecord(holeNumber, index);
                int putttingTimeCountRecord = hallResult.GetPuttingTimeCountRecord(holeNumber, index);
                // Rounds after the current one are not drawn.
                if (num3 < index)
                    continue;
                // While the player's state is below 12, the current round shows status texture 2
                // with no text.
                if (num3 == index && (int)CPlayerManager.MyPlayerInstance().GetState() < 12)
                    TextureMgr.Instance.DrawInfo(this.m_texArrayScoreStatus[2], this.mRect.center.x + num5 + num1, this.mRect.center.y + num6 + num2, TextureMgr.AlignOPT.CENTER_MID);
                else if (num4 > putttingTimeCountRecord)
                {
                    // The time is under the limit: with a limit of 10000 and a record of 8500, the
                    // row shows texture 0 and "8.5".
                    TextureMgr.Instance.DrawInfo(this.m_texArrayScoreStatus[0], this.mRect.center.x + num5 + num1, this.mRect.center.y + num6 + num2, TextureMgr.AlignOPT.CENTER_MID);
                    string text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info3", false), Singleton<LongPutting>.Instance.ScoreToText(putttingTimeCountRecord));
                    TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + num5 + num1, this.mRect.center.y + num6 + num2, text, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_11);
                }
                else if (num4 + 2000 <= putttingTimeCountRecord)
                {
                    // The time is at least 2000 ms over the limit, e.g. 12000 against 10000: the
                    // row shows a grayed texture 2 with the time and a second localized text.
                    TextureMgr.Instance.DrawInfo(this.m_texArrayScoreStatus[2], this.mRect.center.x + num5 + num1, this.mRect.center.y + num6 + num2, (Vector2) Vector3.one, Color.gray, TextureMgr.AlignOPT.CENTER_MID);
                    string text1 = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info3", false), Singleton<LongPutting>.Instance.ScoreToText(putttingTimeCountRecord));
                    string text2 = string.Format("{0}/{1}", text1, Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info5", false));
                    TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + num5 + num1, this.mRect.center.y + num6 + num2, text2, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_11);
                }
                else if (num4 <= putttingTimeCountRecord)
                {
                    // The time is from the limit up to 2000 ms over, e.g. 11000 against 10000: the
                    // row shows texture 1 with the time and the remaining distance to one decimal.
                    TextureMgr.Instance.DrawInfo(this.m_texArrayScoreStatus[1], this.mRect.center.x + num5 + num1, this.mRect.center.y + num6 + num2, TextureMgr.AlignOPT.CENTER_MID);
                    string text1 = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info3", false), Singleton<LongPutting>.Instance.ScoreToText(putttingTimeCountRecord));
                    string text2 = string.Format("{0:F1}{1}", puttingRangeRemainRecord, Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_BigM", false));
                    string text3 = string.Format("{0}/{1}", text1, text2);
                    TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + num5 + num1, this.mRect.center.y + num6 + num2, text3, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_11);
                }
            }
        }
        Color c1 = Color.white;
        Color c2 = Color.gray;
        // At 5 seconds or less the countdown turns red over a black shadow.
        if ((double) Singleton<LongPutting>.Instance.m_fRemainTime <= 5.0)
        {
            c1 = Color.red;
            c2 = Color.black;
        }
        float num7 = 0.0f * GuiControl.SCALE;
        float num8 = -54f * GuiControl.SCALE;
        // Drawn first, offset by 1.5, so it forms a shadow under the main text drawn next.
        TextureMgr.Instance.DrawFont("font55", this.mRect.center.x + (num7 + 1.5f), this.mRect.center.y + (num8 + 1.5f), str1, c2, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_11);
        TextureMgr.Instance.DrawFont("font55", this.mRect.center.x + num7, this.mRect.center.y + num8, str1, c1, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_11);
    }
}
