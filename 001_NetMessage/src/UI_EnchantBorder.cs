/*
 * Draws the central enchant panel and drives its effect cycle through the base board's
 * mEffectState. With no item selected in the EnchantManager singleton it shows a placeholder icon
 * and text. Otherwise it shows the item select button and, depending on the state, the attribute
 * panel or a limit message, the running gauge percentage, or a before/after result. StartEffect
 * starts the gauge and its sound and hands EndEffect to the gauge as its callback. EndEffect stops
 * the sound, plays a result animation, reloads manager data and clears the tab, while changing the
 * tab or tapping after a result puts the state back to START_PRE.
 */
using UnityEngine;

public class UI_EnchantBorder : UI_EnchantBaseBoard
{
	private string m_strEmptyText = string.Empty;
	private string m_strMaxEnchant = string.Empty;
    private TexInfo m_NoneTexture;			// 돋보기.
	/// <summary>
	/// Selected enchant tab, written through CurrentTap so that every change also refreshes the
	/// manager data.
	/// </summary>
	private EnchantManager.eEnchantTYPE m_CurrentTap;
	private UI_EnchantItemSelect m_SelectBtn;
	
	private UI_EnchantAttributeUP m_Attribute;

	private UI_EnchantItemGauge mGauge;
    private TexInfo mEnchantIngTex;
	/// <summary>
	/// Handle returned by UIManager.CreateUIAni for the result animation; it is passed to
	/// UIAniDestroy whenever a new cycle starts or the state resets.
	/// </summary>
	private object mEnchantAni;
    /// <summary>
    /// Kept from StartEffect so that EndEffect can stop the gauge sound; it is null until the first
    /// effect starts.
    /// </summary>
    private AudioSource mGaugeSound;
    private TexInfo mResultArrow;
	private string mStrEnchantIng = string.Empty;
	private string mStrEnchantTry;
	private UI_EnchantBorderBtns mBtns;
	
	public UI_EnchantBorder(GuiControl parent)
        : base(parent)
	{
        m_NoneTexture = TaiManager.Instance.GetInfo("ios_enchant_main_01");
		m_strEmptyText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2116");
		m_strMaxEnchant = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2118");
		mBtns = new UI_EnchantBorderBtns(this, TextureMgr.AlignOPT.RIGHT_TOP, -90, 345, 640, 200, 640);
		
		m_Attribute = new UI_EnchantAttributeUP(this);
		m_Attribute.Hide();
		
		m_SelectBtn = new UI_EnchantItemSelect(this, TextureMgr.AlignOPT.CENTER_TOP, 0, 10);
		m_SelectBtn.Hide();

		mGauge = new UI_EnchantItemGauge(this, TextureMgr.AlignOPT.LEFT_TOP, 0, 10, 200, 120);

        mEnchantIngTex = TaiManager.Instance.GetInfo("ios_enchant_count");

		mStrEnchantIng = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2124");

        mResultArrow = TaiManager.Instance.GetInfo("ios_img_enchant_result_arrow");

		mStrEnchantTry = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_452");

	}

	public EnchantManager.eEnchantTYPE CurrentTap
	{
		get{ return m_CurrentTap;}
		set
		{
			m_CurrentTap = value;
			
			// Choosing a real tab while a result is on screen returns to START_PRE and removes the
			// result animation; setting NONE, as EndEffect does, leaves the result showing.
			if(m_CurrentTap != EnchantManager.eEnchantTYPE.NONE && mEffectState == eEFFECT_STATE.END)
			{
				mEffectState = eEFFECT_STATE.START_PRE;
				DestroyEnchantAni();
			}
			
			Refresh();
		}
	}
	public override void Draw (Material mat)
	{
		base.Draw (mat);
		// Hidden first on every frame, so the attribute panel is visible only while a START_PRE or
		// default pass shows it again.
		m_Attribute.Hide();
        if (Singleton<EnchantManager>.Instance.MainItem != null)
		{
			m_SelectBtn.Show();
			switch(mEffectState)
			{
			case eEFFECT_STATE.START_PRE:
				// IsEnchantTRYAdd chooses between the attribute panel and the m_strMaxEnchant
				// text; the default case below repeats the same choice.
				if(Singleton<EnchantManager>.Instance.IsEnchantTRYAdd())
				{
					m_Attribute.Show();
				}
				else
				{
					TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 230 * GuiControl.SCALE, m_strMaxEnchant, new UnityEngine.Color(1f,1f,1f,0.7f), TextureMgr.AlignOPT.CENTER_MID);
				}
				break;
			case eEFFECT_STATE.ING:
				m_Attribute.Hide();
				TextureMgr.Instance.DrawInfo(mEnchantIngTex, new Vector2(mRect.center.x, mRect.center.y + (-95) * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_TOP);
				// The gauge value is shown with a percent sign, so 42 is drawn as "42%".
				TextureMgr.Instance.DrawFont("font55", mRect.center.x, mRect.center.y + (-16) * GuiControl.SCALE, string.Format("{0}%", mGauge.GetPercent()), new UnityEngine.Color(0.38f,0.91f,1f,0.7f), TextureMgr.AlignOPT.CENTER_MID, 0, 0.81f);
				TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + (88) * GuiControl.SCALE, mStrEnchantIng, new UnityEngine.Color(0.38f,0.91f,1f,0.7f), TextureMgr.AlignOPT.CENTER_MID);
				break;
			case eEFFECT_STATE.END:
				m_Attribute.Hide();
				DrawResult();
				break;
			default:
				if(Singleton<EnchantManager>.Instance.IsEnchantTRYAdd())
				{
					m_Attribute.Show();
				}
				else
				{
					TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 230 * GuiControl.SCALE, m_strMaxEnchant, new UnityEngine.Color(1f,1f,1f,0.7f), TextureMgr.AlignOPT.CENTER_MID);
				}
				break;
			}
		}
		else
		{
			m_SelectBtn.Hide();
			TextureMgr.Instance.DrawInfo(m_NoneTexture, new Vector2(mRect.center.x, mRect.y+10 * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_TOP);
			TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 50 * GuiControl.SCALE, m_strEmptyText, new UnityEngine.Color(1f,1f,1f,0.7f), TextureMgr.AlignOPT.CENTER_TOP);
		}
	}

	private void DrawResult()
	{
		// Two boxes, each 260x70 scaled by GuiControl.SCALE, sit side by side starting 10 down to
		// 239; with SCALE 1 the left box spans mRect.x+10 to +270 and the right one +270 to +530,
		// and the arrow is drawn 8 pixels left of that seam.
		float x = mRect.x + 10 * GuiControl.SCALE;
		float y = mRect.y + 239 * GuiControl.SCALE;
		float width = 260 * GuiControl.SCALE;

		TextureMgr.Instance.DrawSolidRect(new UnityEngine.Rect(x, y, width, 70 * GuiControl.SCALE), new UnityEngine.Color(0.35f, 0.35f, 0.35f));
		TextureMgr.Instance.DrawSolidRect(new UnityEngine.Rect(x + width, y, width, 70 * GuiControl.SCALE), new UnityEngine.Color(0.62f, 0.5f, 0.31f));

		TextureMgr.Instance.DrawInfo(mResultArrow, x + width - 8 * GuiControl.SCALE, y, TextureMgr.AlignOPT.LEFT_TOP);

		// The left half shows PreItem's values and the right half shows MainItem's values.
		short[] ability = Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.abt;
		short[] preAbility = Singleton<EnchantManager>.Instance.PreItem.enchantInfo.abt;

		int carry = ability[0] - preAbility[0];
		int drive = ability[2] - preAbility[2];		//장타
		int iron = ability[1] - preAbility[1];		//아이언
		int putt = ability[3] - preAbility[3];		//퍼팅

		// Despite the order of the declarations, change[i] equals ability[i] - preAbility[i] for
		// indices 0 to 3; for example, 12 against 10 at index 0 gives +2.
		int[] change = { carry, iron, drive, putt };

		TextureMgr.Instance.DrawAbility(mRect.center.x + (-244) * GuiControl.SCALE, mRect.center.y + 44 * GuiControl.SCALE, preAbility, Color.black, 0f, true, 1f, 1f);
		TextureMgr.Instance.DrawAbility(mRect.center.x + 29 * GuiControl.SCALE, mRect.center.y + 44 * GuiControl.SCALE, ability, Color.black, 0f, true, 1f, 1f);
		TextureMgr.Instance.DrawChangeAbility(mRect.center.x + 29 * GuiControl.SCALE, mRect.center.y + 86 * GuiControl.SCALE, change, Color.black, 0f, true);

		// Remaining tries are the maximum minus the used count, so 10 and 3 give 7, formatted into
		// mStrEnchantTry for each side.
		string changeText = string.Format(mStrEnchantTry, Singleton<EnchantManager>.Instance.PreItem.enchantInfo.enchantTryCountMax - Singleton<EnchantManager>.Instance.PreItem.enchantInfo.enchantTryCount);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x - 142f * GuiControl.SCALE, mRect.center.y + 26f * GuiControl.SCALE, changeText, Color.white, TextureMgr.AlignOPT.CENTER_MID);

		changeText = string.Format(mStrEnchantTry, Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantTryCountMax - Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantTryCount);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x + 134f * GuiControl.SCALE, mRect.center.y + 26f * GuiControl.SCALE, changeText, Color.white, TextureMgr.AlignOPT.CENTER_MID);
	}
	
	public override void Refresh()
	{
		// Manager data is rebuilt before the base refresh runs.
		Singleton<EnchantManager>.Instance.SetData();
		base.Refresh();
	}
	public override void StartEffect()
	{
		DestroyEnchantAni();
		
		// The gauge calls EndEffect when it finishes, so the cycle is ended by the gauge rather
		// than by a call from this class.
		mGauge.mCallback = EndEffect;
		mGauge.Start();

        mGaugeSound = Singleton<EffectSoundManager>.Instance.Play("UI/Enchant/Enhance_gage", true, 1f);

		base.StartEffect();

	}
	private void DestroyEnchantAni()
	{
		UIManager.Instance.UIAniDestroy(mEnchantAni);
	}
	public override void EndEffect()
	{
		DestroyEnchantAni();

        if (mGaugeSound != null)
        {
            Singleton<EffectSoundManager>.Instance.Stop(mGaugeSound);
        }

        string successAni = string.Empty;
        string failAni = string.Empty;
        // Only the VIP and VVIP tabs set animation names, and for VVIP both outcomes use the same
        // animation.
        if (m_CurrentTap == EnchantManager.eEnchantTYPE.VIP)
		{
            failAni = "TinyAni/enchant_great";
            successAni = "TinyAni/enchant_excellent";
		}
		else if(m_CurrentTap == EnchantManager.eEnchantTYPE.VVIP)
		{
            failAni = "TinyAni/enchant_excellent";
            successAni = "TinyAni/enchant_excellent";
		}
		
		// An EnchantResult of 0 selects successAni, and any other value selects failAni.
		if(Singleton<EnchantManager>.Instance.EnchantResult == 0)
		{
			mEnchantAni = UIManager.Instance.CreateUIAni(this,successAni,
			                                             AnchorPresets.TopLeft, 
			                                             new Vector2(mRect.center.x, mRect.center.y + -60 * TextureMgr.Instance.SCALE),null,null,false,0, false);

            Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Enchant/Enhance_success");
        }
		else
		{
			mEnchantAni = UIManager.Instance.CreateUIAni(this,failAni,
			                               AnchorPresets.TopLeft, 
			                               new Vector2(mRect.center.x, mRect.center.y + -60 * TextureMgr.Instance.SCALE),null,null,false,0, false);

            Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Enchant/Enhance_success");
        }
		
		// Item data is updated and reloaded before the tab is cleared; the CurrentTap setter then
		// runs Refresh, and because the value is NONE the result state is kept.
		Singleton<EnchantManager>.Instance.UpdateItem();
		Singleton<EnchantManager>.Instance.SetData();
		
		CurrentTap = EnchantManager.eEnchantTYPE.NONE;
		mBtns.ToggleBtnClick(null);
		base.EndEffect();
	}
	
	public override void InitEffect ()
	{
		DestroyEnchantAni();
		base.InitEffect ();
	}

	public override bool onTap_1 (Vector2 position)
	{
		// A tap on a finished result dismisses it: the state goes back to START_PRE and the
		// animation is removed before the base handles the tap.
		if(mEffectState == eEFFECT_STATE.END)
		{
			mEffectState = eEFFECT_STATE.START_PRE;
			DestroyEnchantAni();
		}
		return base.onTap_1 (position);
	}
}
