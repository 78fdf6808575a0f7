/*
 * Tracks the player's GP, cash, heart and coin totals frame by frame and turns each change into
 * on-screen feedback: a gain spawns a floating amount, bouncing icons or a prefab effect, and then
 * the shown counter runs from the old value to the new one. Init must run first to take the
 * baseline values. After that, Update is called every frame: it flags totals that differ from the
 * shown baseline, calls UpdateOneShotEffect to start the gain effects, and then calls ActionUpdate
 * to run the counters. Two baselines are kept per currency: Pre*Changed drives the effects and
 * Pre* drives the counters, so each stays in step on its own.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class MoneyActionMgr : Singleton<MoneyActionMgr>
{
	/// <summary>
	/// Counts effect batches from 0 to 99 and wraps at 100, the length of _arrayMoneyActionChain.
	/// </summary>
	public int _nCahinIndex;

	/// <summary>
	/// Optional digit boards; ActionUpdate writes to each one only when it is non-null, showing the
	/// running total next to the paid and free parts.
	/// </summary>
	public UI_DigitBoard mGPBoard;

	public UI_DigitBoard mCashBoard;

	public UI_DigitBoard mPayGPBoard;

	public UI_DigitBoard mPayCashBoard;

	public UI_DigitBoard mFreeGPBoard;

	public UI_DigitBoard mFreeCashBoard;

	/// <summary>
	/// Holds the first of the ten bouncing icons from the latest batch for that currency; when it
	/// ends, the counter for that currency may start.
	/// </summary>
	private GuiImgBoundingEffect gpBound;

	private GuiImgBoundingEffect spBound;

	private GuiImgBoundingEffect heartBound;

	private GuiImgBoundingEffect coinBound;

	private GuiImgBoundingEffect itemBound;

	/// <summary>
	/// Effect components taken from the prefab from SetMoneyAction, used when the current GUI is
	/// not the old one.
	/// </summary>
	private UIMoneyAction mActGP;

	private UIMoneyAction mActSP;

	private UIMoneyAction mActHeart;

	private UIMoneyAction mActCoin;

	/// <summary>
	/// Gates ActionUpdate for each currency: the counter only runs while the matching flag is true.
	/// It is set when a gain effect ends or a loss is seen, and cleared when the counter finishes
	/// or the totals match.
	/// </summary>
	public bool _bUpSpAni;

	public bool _bUpGpAni;

	public bool _bUpHeartAni;

	public bool _bUpCoinAni;

	/// <summary>
	/// Indexed by an effect's _nChainNumber; Update clears the slot when the effect from
	/// OneShotAni2 ends.
	/// </summary>
	public bool[] _arrayMoneyActionChain = new bool[100];

	/// <summary>
	/// While true, UpdateOneShotEffect returns at once and leaves the Pre*Changed baselines alone,
	/// so changes during the delay add up into a single effect once it is cleared.
	/// </summary>
	private bool _bDelayAni;

	/// <summary>
	/// Value the counter starts from, which is the last total it settled on; ActionUpdate moves it
	/// to the real total only when a count ends.
	/// </summary>
	protected int _preGp;

	/// <summary>
	/// Total as of the last spawned effect; UpdateOneShotEffect compares against it to find the
	/// size of a new gain.
	/// </summary>
	protected int _preGpChanged;

	protected int _preSp;

	protected int _preSpChanged;

	protected int _preHeart;

	protected int _preHeartChanged;

	protected int _preCoin;

	protected int _preCoinChanged;

	/// <summary>
	/// The value the counter is showing right now, written on each frame of a count.
	/// </summary>
	protected int _drawStarCount;

	protected int _drawGPCount;

	protected int _drawHeartCount;

	protected bool _bBottomMenuOpen;

	/// <summary>
	/// Screen point where the next gain effect starts; it is reset to _defaultlAniPos after every
	/// spawn, so a caller has to set it again before each change it wants placed.
	/// </summary>
	protected Vector2 _vecAniPos;

	/// <summary>
	/// Chooses where heart icons fly to: a point near the top-right when true, a point near the
	/// bottom-left otherwise.
	/// </summary>
	protected bool _bSelectGameBoard;

	protected bool _bAddMoneyBoardOpen;

	/// <summary>
	/// One flag per money type, indexed by the enum's int value; ActionUpdate reads indices 0 to 3
	/// directly, so those must match the values given to SetChangedMoney.
	/// </summary>
	protected bool[] _bChangedMoney = new bool[13];

	/// <summary>
	/// Centre of the screen, fixed by Init; uses integer division, so an odd width or height rounds
	/// down.
	/// </summary>
	private Vector2 _defaultlAniPos;

	private const int MAX_MONEY_TYPE = 13;

	/// <summary>
	/// Seconds since the count for each currency began; ActionUpdate resets it to zero while no
	/// count runs, so every count starts from PreX.
	/// </summary>
	private float progressDeltaTimeGp;

	private float progressDeltaTimeSp;

	private float progressDeltaTimeHeart;

	private float progressDeltaTimeCoin;

	public bool DelayAni
	{
		set
		{
			this._bDelayAni = value;
		}
	}

	public int PreGp
	{
		get
		{
			return this._preGp;
		}
		set
		{
			this._preGp = value;
		}
	}

	public int PreGpChanged
	{
		get
		{
			return this._preGpChanged;
		}
		set
		{
			this._preGpChanged = value;
		}
	}

	public int PreSp
	{
		get
		{
			return this._preSp;
		}
		set
		{
			this._preSp = value;
		}
	}

	public int PreSpChanged
	{
		get
		{
			return this._preSpChanged;
		}
		set
		{
			this._preSpChanged = value;
		}
	}

	public int PreHeart
	{
		get
		{
			return this._preHeart;
		}
		set
		{
			this._preHeart = value;
		}
	}

	public int PreHeartChanged
	{
		get
		{
			return this._preHeartChanged;
		}
		set
		{
			this._preHeartChanged = value;
		}
	}

	public int PreCoin
	{
		get
		{
			return this._preCoin;
		}
		set
		{
			this._preCoin = value;
		}
	}

	public int PreCoinChanged
	{
		get
		{
			return this._preCoinChanged;
		}
		set
		{
			this._preCoinChanged = value;
		}
	}

	public int DrawStar
	{
		get
		{
			return this._drawStarCount;
		}
		set
		{
			this._drawStarCount = value;
		}
	}

	public int DrawGP
	{
		get
		{
			return this._drawGPCount;
		}
		set
		{
			this._drawGPCount = value;
		}
	}

	public int DrawHeart
	{
		get
		{
			return this._drawHeartCount;
		}
		set
		{
			this._drawHeartCount = value;
		}
	}

	public bool BottomMenuOpen
	{
		get
		{
			return this._bBottomMenuOpen;
		}
		set
		{
			this._bBottomMenuOpen = value;
		}
	}

	public Vector2 VecAniPos
	{
		get
		{
			return this._vecAniPos;
		}
		set
		{
			this._vecAniPos = value;
		}
	}

	public bool HeartPosSelectGameBoard
	{
		get
		{
			return this._bSelectGameBoard;
		}
		set
		{
			this._bSelectGameBoard = value;
		}
	}

	public bool AddMoneyBoardOpen
	{
		get
		{
			return this._bAddMoneyBoardOpen;
		}
		set
		{
			this._bAddMoneyBoardOpen = value;
		}
	}

	/// <summary>
	/// Sets all three baselines of each currency to the player's current totals, so the first
	/// Update finds no change. GP and cash are the sum of the free and paid amounts.
	/// </summary>
	public void Init()
	{
		int drink = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink;
		this.PreHeart = drink;
		int preHeartChanged = drink;
		this.PreHeartChanged = preHeartChanged;
		this.DrawHeart = preHeartChanged;
		drink = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney;
		this.PreGp = drink;
		preHeartChanged = drink;
		this.PreGpChanged = preHeartChanged;
		this.DrawGP = preHeartChanged;
		drink = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar;
		this.PreSp = drink;
		preHeartChanged = drink;
		this.PreSpChanged = preHeartChanged;
		this.DrawStar = preHeartChanged;
		drink = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin;
		this.PreCoin = drink;
		this.PreCoinChanged = drink;
		// Clears every changed flag, including types this class never animates.
		for (int i = 0; i < 13; i++)
		{
			this._bChangedMoney[i] = false;
		}
		// Has to run after Screen reports its real size; OneShotAni2 and UpdateOneShotEffect fall
		// back to this point.
		this._defaultlAniPos = new Vector2((float)(Screen.width / 2), (float)(Screen.height / 2));
		this.VecAniPos = this._defaultlAniPos;
	}

	/// <summary>
	/// Ignores any value outside 0 to 12, so an enum value of 13 or more, or a negative one,
	/// changes nothing.
	/// </summary>
	public void SetChangedMoney(NetMessage.eMONEY_TYPE moneyType, bool bChanged)
	{
		if ((int)moneyType < 0 || (int)moneyType >= MAX_MONEY_TYPE)
		{
			return;
		}
		this._bChangedMoney[(int)moneyType] = bChanged;
	}

	/// <summary>
	/// Returns false for an index out of range rather than throwing.
	/// </summary>
	public bool IsChangedMoney(NetMessage.eMONEY_TYPE moneyType)
	{
		if ((int)moneyType < 0 || (int)moneyType >= MAX_MONEY_TYPE)
		{
			return false;
		}
		return this._bChangedMoney[(int)moneyType];
	}

	/// <summary>
	/// Runs once per frame. Comparing against the count baseline sets the changed flags,
	/// UpdateOneShotEffect then spawns effects for gains, the end checks release the counters, and
	/// ActionUpdate moves the shown numbers. Because of this order, a counter held by a running
	/// effect starts on the frame after that effect ends.
	/// </summary>
	public void Update(float deltatime)
	{
		// Returns before any check in that game state, so changes made then are picked up once the
		// state moves on.
		if (CEngine.Instance.GAMESTATE == (ConstEHeader.eGAMESTATE)16)
		{
			return;
		}
		float scale = TextureMgr.Instance.SCALE;
		// When the totals match, the counter flag is cleared so that no count runs without a
		// difference to show.
		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney != this.PreGp)
		{
			this.SetChangedMoney(NetMessage.eMONEY_TYPE.GP, true);
		}
		else
		{
			this._bUpGpAni = false;
		}
		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar != this.PreSp)
		{
			this.SetChangedMoney(NetMessage.eMONEY_TYPE.CASH, true);
		}
		else
		{
			this._bUpSpAni = false;
		}
		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink != this.PreHeart)
		{
			this.SetChangedMoney(NetMessage.eMONEY_TYPE.HEART, true);
		}
		else
		{
			this._bUpHeartAni = false;
		}
		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin != this.PreCoin)
		{
			this.SetChangedMoney(NetMessage.eMONEY_TYPE.COIN, true);
		}
		else
		{
			this._bUpCoinAni = false;
		}
		// Runs before the end checks below, so an effect spawned this frame is the one those
		// checks follow.
		this.UpdateOneShotEffect(deltatime);
		// The slot is cleared as soon as the first icon of the batch ends; the other nine are not
		// tracked.
		if (this.itemBound != null && this.itemBound.IsEnd())
		{
			this._arrayMoneyActionChain[this.itemBound._nChainNumber] = false;
			this.itemBound = null;
		}
		// A gain effect holds the counter until it finishes, so the number goes up after the icons
		// land. Either the bounce icon or the prefab effect ending is enough to release it.
		if ((this.gpBound != null && this.gpBound.IsEnd()) || (this.mActGP != null && this.mActGP.IsEnd()))
		{
			this._bUpGpAni = true;
			this.gpBound = null;
		}
		if ((this.spBound != null && this.spBound.IsEnd()) || (this.mActSP != null && this.mActSP.IsEnd()))
		{
			this._bUpSpAni = true;
			this.spBound = null;
		}
		if ((this.heartBound != null && this.heartBound.IsEnd()) || (this.mActHeart != null && this.mActHeart.IsEnd()))
		{
			this._bUpHeartAni = true;
			this.heartBound = null;
		}
		if ((this.coinBound != null && this.coinBound.IsEnd()) || (this.mActCoin != null && this.mActCoin.IsEnd()))
		{
			this._bUpCoinAni = true;
			this.coinBound = null;
		}
		this.ActionUpdate(deltatime);
	}

	/// <summary>
	/// Plays the bouncing-icon burst for any image, flying toward a point left of the top centre.
	/// It does not read or change any money baseline.
	/// </summary>
	public void OneShotAni2(string imgName, float x, float y)
	{
		float scale = TextureMgr.Instance.SCALE;
		// Makes ten icons, each with a random value from 9 to 13 and an angle from -40 to 39; only
		// the first is kept.
		for (int i = 0; i < 10; i++)
		{
			if (i == 0)
			{
				this.itemBound = new GuiImgBoundingEffect(GuiManager.Instance.Canvas, imgName, x, y, 3, UnityEngine.Random.Range(9, 14), UnityEngine.Random.Range(-40, 40), new Vector2((float)(Screen.width / 2) - 69f * scale, 50f * scale), 0.0054f);
			}
			else
			{
				new GuiImgBoundingEffect(GuiManager.Instance.Canvas, imgName, x, y, 3, UnityEngine.Random.Range(9, 14), UnityEngine.Random.Range(-40, 40), new Vector2((float)(Screen.width / 2) - 69f * scale, 50f * scale), 0.0054f);
			}
		}
		// Goes through the singleton instead of this, and wraps at 100 so the index stays inside
		// _arrayMoneyActionChain.
		Singleton<MoneyActionMgr>.Instance._nCahinIndex++;
		if (Singleton<MoneyActionMgr>.Instance._nCahinIndex >= 100)
		{
			Singleton<MoneyActionMgr>.Instance._nCahinIndex = 0;
		}
		// Resets the start point, so a custom position applies to one burst only.
		this.VecAniPos = this._defaultlAniPos;
	}

	/// <summary>
	/// For each currency, compares the live total with Pre*Changed. A gain spawns an effect sized
	/// by the difference: on the old GUI, a floating number and ten icons; otherwise, a prefab
	/// effect. A loss spawns nothing and lets the counter start at once. Either way, the baseline
	/// moves to the live total, so each change is shown only once.
	/// </summary>
	private void UpdateOneShotEffect(float deltatime)
	{
		if (this._bDelayAni)
		{
			return;
		}
		float scale = TextureMgr.Instance.SCALE;
		// For example, with a baseline of 500 and a live total of 650, a +150 effect is spawned
		// and the baseline becomes 650.
		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney != this.PreGpChanged)
		{
			if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney - this.PreGpChanged > 0)
			{
				// The old GUI path draws the number through GuiManager's canvas, and the other
				// path builds a prefab under UIManager's root canvas.
				if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
				{
					new UI_MoneyAction(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.LEFT_TOP, NetMessage.eMONEY_TYPE.GP, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney - this.PreGpChanged, this.VecAniPos.x, this.VecAniPos.y, false, false);
					// GP icons fly to a point 190 scaled pixels from the right edge and 50 down,
					// keeping the first icon so Update can tell when the burst ends.
					for (int i = 0; i < 10; i++)
					{
						if (i == 0)
						{
							this.gpBound = new GuiImgBoundingEffect(GuiManager.Instance.Canvas, "ios_img_main_gpmark", this.VecAniPos.x, this.VecAniPos.y, 3, UnityEngine.Random.Range(9, 14), UnityEngine.Random.Range(-40, 40), new Vector2((float)Screen.width - 190f * scale, 50f * scale), 0.0054f);
						}
						else
						{
							new GuiImgBoundingEffect(GuiManager.Instance.Canvas, "ios_img_main_gpmark", this.VecAniPos.x, this.VecAniPos.y, 3, UnityEngine.Random.Range(9, 14), UnityEngine.Random.Range(-40, 40), new Vector2((float)Screen.width - 190f * scale, 50f * scale), 0.0054f);
						}
					}
					Singleton<MoneyActionMgr>.Instance._nCahinIndex++;
					if (Singleton<MoneyActionMgr>.Instance._nCahinIndex >= 100)
					{
						Singleton<MoneyActionMgr>.Instance._nCahinIndex = 0;
					}
				}
				else
				{
					// A new prefab is made for each gain; the field keeps only the latest one,
					// which Update checks for the end.
					this.mActGP = this.SetMoneyAction().GetComponent<UIMoneyAction>();
					this.mActGP.CreateImage(gs.eMoneyType.GP, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney - this.PreGpChanged);
				}
				Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Gp", 1f);
			}
			else
			{
				// Losses skip the effect, so the count-down starts on this same frame.
				this._bUpGpAni = true;
			}
			// Runs for gains and losses alike, so a custom start point is used up by the first
			// currency that changed.
			this.VecAniPos = this._defaultlAniPos;
			this.PreGpChanged = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney;
		}
		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar != this.PreSpChanged)
		{
			if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar - this.PreSpChanged > 0)
			{
				if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
				{
					new UI_MoneyAction(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.LEFT_TOP, NetMessage.eMONEY_TYPE.CASH, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar - this.PreSpChanged, this.VecAniPos.x, this.VecAniPos.y, false, false);
					for (int j = 0; j < 10; j++)
					{
						if (j == 0)
						{
							this.spBound = new GuiImgBoundingEffect(GuiManager.Instance.Canvas, "ios_img_main_cashmark", this.VecAniPos.x, this.VecAniPos.y, 3, UnityEngine.Random.Range(9, 14), UnityEngine.Random.Range(-40, 40), new Vector2((float)Screen.width - 190f * scale, 10f * scale), 0.0054f);
						}
						else
						{
							new GuiImgBoundingEffect(GuiManager.Instance.Canvas, "ios_img_main_cashmark", this.VecAniPos.x, this.VecAniPos.y, 3, UnityEngine.Random.Range(9, 14), UnityEngine.Random.Range(-40, 40), new Vector2((float)Screen.width - 190f * scale, 10f * scale), 0.0054f);
						}
					}
					Singleton<MoneyActionMgr>.Instance._nCahinIndex++;
					if (Singleton<MoneyActionMgr>.Instance._nCahinIndex >= 100)
					{
						Singleton<MoneyActionMgr>.Instance._nCahinIndex = 0;
					}
				}
				else
				{
					this.mActSP = this.SetMoneyAction().GetComponent<UIMoneyAction>();
					this.mActSP.CreateImage(gs.eMoneyType.CASH, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar - this.PreSpChanged);
				}
				Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Gp", 1f);
			}
			else
			{
				this._bUpSpAni = true;
			}
			this.VecAniPos = this._defaultlAniPos;
			this.PreSpChanged = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar;
		}
		// Hearts follow the same pattern, except that the target point depends on
		// HeartPosSelectGameBoard.
		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink != this.PreHeartChanged)
		{
			Vector2 targetPos;
			if (this.HeartPosSelectGameBoard)
			{
				targetPos = new Vector2((float)Screen.width - 342f * scale, 40f * scale);
			}
			else
			{
				targetPos = new Vector2(60f * scale, (float)Screen.height - 48f * scale);
			}
			// Plays before the sign check, so unlike GP, cash and coin, a drop in hearts also
			// plays the sound.
			Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Gp", 1f);
			if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink - this.PreHeartChanged > 0)
			{
				if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
				{
					new UI_MoneyAction(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.LEFT_TOP, NetMessage.eMONEY_TYPE.HEART, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink - this.PreHeartChanged, this.VecAniPos.x, this.VecAniPos.y, false, false);
					for (int k = 0; k < 10; k++)
					{
						if (k == 0)
						{
							this.heartBound = new GuiImgBoundingEffect(GuiManager.Instance.Canvas, "ios_img_main_drink", this.VecAniPos.x, this.VecAniPos.y, 3, UnityEngine.Random.Range(9, 14), UnityEngine.Random.Range(-40, 40), targetPos, 0.0054f);
						}
						else
						{
							new GuiImgBoundingEffect(GuiManager.Instance.Canvas, "ios_img_main_drink", this.VecAniPos.x, this.VecAniPos.y, 3, UnityEngine.Random.Range(9, 14), UnityEngine.Random.Range(-40, 40), targetPos, 0.0054f);
						}
					}
					Singleton<MoneyActionMgr>.Instance._nCahinIndex++;
					if (Singleton<MoneyActionMgr>.Instance._nCahinIndex >= 100)
					{
						Singleton<MoneyActionMgr>.Instance._nCahinIndex = 0;
					}
				}
				else
				{
					this.mActHeart = this.SetMoneyAction().GetComponent<UIMoneyAction>();
					this.mActHeart.CreateImage(gs.eMoneyType.HEART, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink - this.PreHeartChanged);
				}
			}
			else
			{
				this._bUpHeartAni = true;
			}
			this.VecAniPos = this._defaultlAniPos;
			this.PreHeartChanged = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink;
		}
		// Coin icons fly to the same x as GP and cash, at 30 scaled pixels down.
		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin != this.PreCoinChanged)
		{
			if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin - this.PreCoinChanged > 0)
			{
				if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
				{
					new UI_MoneyAction(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.LEFT_TOP, NetMessage.eMONEY_TYPE.COIN, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin - this.PreCoinChanged, this.VecAniPos.x, this.VecAniPos.y, false, false);
					for (int l = 0; l < 10; l++)
					{
						if (l == 0)
						{
							this.coinBound = new GuiImgBoundingEffect(GuiManager.Instance.Canvas, "ios_img_main_chancemark", this.VecAniPos.x, this.VecAniPos.y, 3, UnityEngine.Random.Range(9, 14), UnityEngine.Random.Range(-40, 40), new Vector2((float)Screen.width - 190f * scale, 30f * scale), 0.0054f);
						}
						else
						{
							new GuiImgBoundingEffect(GuiManager.Instance.Canvas, "ios_img_main_chancemark", this.VecAniPos.x, this.VecAniPos.y, 3, UnityEngine.Random.Range(9, 14), UnityEngine.Random.Range(-40, 40), new Vector2((float)Screen.width - 190f * scale, 30f * scale), 0.0054f);
						}
					}
					Singleton<MoneyActionMgr>.Instance._nCahinIndex++;
					if (Singleton<MoneyActionMgr>.Instance._nCahinIndex >= 100)
					{
						Singleton<MoneyActionMgr>.Instance._nCahinIndex = 0;
					}
				}
				else
				{
					this.mActCoin = this.SetMoneyAction().GetComponent<UIMoneyAction>();
					this.mActCoin.CreateImage(gs.eMoneyType.COIN, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin - this.PreCoinChanged);
				}
				Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Gp", 1f);
			}
			else
			{
				this._bUpCoinAni = true;
			}
			this.VecAniPos = this._defaultlAniPos;
			this.PreCoinChanged = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin;
		}
	}

	/// <summary>
	/// Moves the shown value of each currency from PreX toward the live total in a straight line
	/// over about half a second, then snaps to the total and clears the flags. Only GP and cash are
	/// written to digit boards; hearts update DrawHeart, and coins keep their count only inside
	/// this method.
	/// </summary>
	private void ActionUpdate(float deltatime)
	{
		float scale = TextureMgr.Instance.SCALE;
		// A rate of 2 means the whole difference is covered in 1/2 second, whatever its size.
		float changeRate = 2f;
		this.progressDeltaTimeGp += deltatime;
		if (this._bChangedMoney[0] && this._bUpGpAni)
		{
			// Speed per second is twice the difference. From 100 to 300, the step is 400, so after
			// 0.25 s drawGp is 200.
			float gpStep = changeRate * (float)(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney - this.PreGp);
			bool bGpDecrease = (gpStep < 0f) ? true : false;
			// The cast to int drops the fraction toward zero, so the shown value never passes the
			// target before the snap check.
			int drawGp = this.PreGp + (int)(this.progressDeltaTimeGp * gpStep);
			// When counting up, it snaps once drawGp goes past the total; an exact match shows for
			// one more frame. When counting down, it snaps as soon as drawGp reaches the total. A
			// snap moves PreGp to the total and ends the count.
			if ((bGpDecrease && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney >= drawGp) || (!bGpDecrease && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney < drawGp))
			{
				int gpTotal = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney;
				this.PreGp = gpTotal;
				drawGp = gpTotal;
				this.SetChangedMoney(NetMessage.eMONEY_TYPE.GP, false);
				this.progressDeltaTimeGp = 0f;
				this._bUpGpAni = false;
			}
			// Runs on every frame of the count, including the final snap frame.
			this.DrawGP = drawGp;
			if (this.mGPBoard != null)
			{
				this.mGPBoard.SetNumber(drawGp);
			}
			if (this.mPayGPBoard != null)
			{
				this.mPayGPBoard.SetNumber(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney);
			}
			if (this.mFreeGPBoard != null)
			{
				this.mFreeGPBoard.SetNumber(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney);
			}
		}
		else
		{
			// Holding the timer at zero means a count that is held back starts from PreGp once
			// released, not partway through.
			this.progressDeltaTimeGp = 0f;
		}
		this.progressDeltaTimeSp += deltatime;
		if (this._bChangedMoney[1] && this._bUpSpAni)
		{
			float spStep = changeRate * (float)(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar - this.PreSp);
			bool bSpDecrease = (spStep < 0f) ? true : false;
			int drawSp = this.PreSp + (int)(this.progressDeltaTimeSp * spStep);
			if ((bSpDecrease && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar >= drawSp) || (!bSpDecrease && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar < drawSp))
			{
				int spTotal = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar;
				this.PreSp = spTotal;
				drawSp = spTotal;
				this.SetChangedMoney(NetMessage.eMONEY_TYPE.CASH, false);
				this.progressDeltaTimeSp = 0f;
				this._bUpSpAni = false;
			}
			this.DrawStar = drawSp;
			if (this.mCashBoard != null)
			{
				this.mCashBoard.SetNumber(drawSp);
			}
			if (this.mPayCashBoard != null)
			{
				this.mPayCashBoard.SetNumber(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar);
			}
			if (this.mFreeCashBoard != null)
			{
				this.mFreeCashBoard.SetNumber(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star);
			}
		}
		else
		{
			this.progressDeltaTimeSp = 0f;
		}
		this.progressDeltaTimeHeart += deltatime;
		// Index 3 is read for hearts and 2 for coins, matching the order of the enum values set in
		// Update.
		if (this._bChangedMoney[3] && this._bUpHeartAni)
		{
			float heartStep = changeRate * (float)(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink - this.PreHeart);
			bool bHeartDecrease = (heartStep < 0f) ? true : false;
			int drawHeart = this.PreHeart + (int)(this.progressDeltaTimeHeart * heartStep);
			if ((bHeartDecrease && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink >= drawHeart) || (!bHeartDecrease && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink < drawHeart))
			{
				int drink = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink;
				this.PreHeart = drink;
				drawHeart = drink;
				this.SetChangedMoney(NetMessage.eMONEY_TYPE.HEART, false);
				this.progressDeltaTimeHeart = 0f;
				this._bUpHeartAni = false;
			}
			this.DrawHeart = drawHeart;
		}
		else
		{
			this.progressDeltaTimeHeart = 0f;
		}
		this.progressDeltaTimeCoin += deltatime;
		if (this._bChangedMoney[2] && this._bUpCoinAni)
		{
			// Same ramp as GP; the result is not stored in any field or board.
			float coinStep = changeRate * (float)(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin - this.PreCoin);
			bool bCoinDecrease = (coinStep < 0f) ? true : false;
			int drawCoin = this.PreCoin + (int)(this.progressDeltaTimeCoin * coinStep);
			if ((bCoinDecrease && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin >= drawCoin) || (!bCoinDecrease && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin < drawCoin))
			{
				int coin = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin;
				this.PreCoin = coin;
				drawCoin = coin;
				this.SetChangedMoney(NetMessage.eMONEY_TYPE.COIN, false);
				this.progressDeltaTimeCoin = 0f;
				this._bUpCoinAni = false;
			}
		}
		else
		{
			this.progressDeltaTimeCoin = 0f;
		}
	}

	/// <summary>
	/// Moves both heart baselines and the shown value straight to heartcount. If the live drink
	/// value matches, no effect or count plays for that change.
	/// </summary>
	public void SetNoneAnimationHeart(int heartcount)
	{
		int drink = heartcount;
		this.PreHeartChanged = drink;
		int preHeart = drink;
		this.PreHeart = preHeart;
		this.DrawHeart = preHeart;
	}

	/// <summary>
	/// Builds a full-screen effect from the prefab under the root canvas, drawn last so it sits on
	/// top. The caller takes the UIMoneyAction component from it.
	/// </summary>
	private GameObject SetMoneyAction()
	{
		GameObject prefab = ResourceLoader.Load("UIPrefab/Common/MoneyAction") as GameObject;
		GameObject moneyAction = UnityEngine.Object.Instantiate<GameObject>(prefab);
		moneyAction.transform.SetParent(UIManager.Instance.RootCanvas.transform, false);
		RectTransform rootRect = UIManager.Instance.RootCanvas.GetComponent<RectTransform>();
		// Sized to the root canvas and moved by half its size.
		moneyAction.GetComponent<RectTransform>().sizeDelta = new Vector2(rootRect.rect.width, rootRect.rect.height);
		moneyAction.GetComponent<RectTransform>().anchoredPosition = new Vector2(rootRect.rect.width * 0.5f, rootRect.rect.height * 0.5f);
		// Last sibling draws on top of the other children of the root canvas.
		moneyAction.GetComponent<RectTransform>().SetAsLastSibling();
		UIManager.Instance.uicamera.depth = (float)CEngine.GS_NGUICAMERA_DEPTH;
		return moneyAction;
	}
}
