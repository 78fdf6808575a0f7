/*
 * Plays the compose animation over a dimmed full screen: the first material item's card slides
 * toward the main item's card, then a particle effect plays and the result screen opens. The
 * constructor places both cards and records their vertical distance. Update advances a normalized
 * timer that drives the slide and, once, the hand-off to the particle effect. When the particle
 * finishes, it calls EndResult, which removes this overlay, tells the enchant border the effect is
 * over and opens the result UI.
 */
using UnityEngine;
using gs;

public class UI_ComposeEffect : GuiControl {

	UI_EffectMaterial mMain;
	UI_EffectMaterial mMaterial;
	float movePosY;
	bool mIsSuccess;
	float valueTime;
	/// <summary>
	/// Multiplies elapsed seconds, so the timer reaches 1 after about 0.67 s and the 0.8 trigger
	/// fires after about 0.53 s.
	/// </summary>
	float Speed = 1.5f;
	private bool EndMove;
	
	public UI_ComposeEffect(bool isSuccess)
	{
		OriginalInfo rt = TextureMgr.AdjRect( new Rect( 0, 0, Screen.width, Screen.height));
		
		Init( GuiManager.Instance.Canvas, rt);

		mMaterial = new UI_EffectMaterial( this, TextureMgr.AlignOPT.CENTER_MID, 0, 50, EnchantManager.Instance.MaterialItems[0], Vector2.one);
		mMain = new UI_EffectMaterial( this, TextureMgr.AlignOPT.CENTER_MID, 0, -120, EnchantManager.Instance.MainItem, new Vector2(1.3f,1.3f));
		// Vertical gap between the two cards; Update uses it as the start offset of the material
		// card's slide.
		movePosY = mMain.GetClipRect().y - mMaterial.GetClipRect().y;

		mIsSuccess = isSuccess;
		
		//sound
		EffectSoundManager.Instance.Play("UI/Compose/Compose_start");
	}

	public override void Update (int timeElapsed)
	{
		base.Update (timeElapsed);
		// The timer uses Unity's frame delta rather than timeElapsed, so it runs in real seconds
		// whatever the GUI tick passes in.
		valueTime += UnityEngine.Time.deltaTime * Speed;

		// Past 1 the slide stops updating, leaving the card at its last eased position.
		if(valueTime <= 1)
		{
			float x = IKFrame.easeInOutQuad(movePosY, 0, valueTime);
			mMaterial.MovePosition(new Vector2(0, movePosY - x * SCALE));
		}

		// EndMove makes this block run once; without it a new particle and sound would start every
		// frame after 0.8.
		if(EndMove == false && valueTime >= 0.8f)
		{
			
			mMaterial.DestroyCtrl(false);
			
			//sound
			EffectSoundManager.Instance.Play("UI/Compose/Compose_process");
			
			// EndResult is passed as the particle's callback, so the result screen only opens when
			// the effect finishes.
			new UI_TargetParticle(GuiManager.Instance.Canvas, GetTypeEffect(), mMain.GetClipRect().x, mMain.GetClipRect().y, EndResult, 1.5f, false, 0.2f, -0.5f);       
			EndMove = true;
		}
	}

	/// <summary>
	/// Picks the particle prefab by the main item's slot; any other item type yields an empty path.
	/// </summary>
	private string GetTypeEffect()
	{
		switch(EnchantManager.Instance.MainItem.m_ItemType)
		{
		case NetMessage.eITEM_TYPE.HAT:
			return "prefabs/EFF_MixCardA_R001";
		case NetMessage.eITEM_TYPE.BODY:
			return "prefabs/EFF_MixCardB_R001";
		case NetMessage.eITEM_TYPE.UTENSIL:
			return "prefabs/EFF_MixCardC_R001";
		}

		return string.Empty;
	}

	public override void Draw(Material mat)
	{
		// Paints an 80% black layer before the children draw, so the cards sit on top of it.
		TextureMgr.Instance.DrawSolidRect( new Rect(0, 0, Screen.width, Screen.height), new Color(0,0,0, 0.8f));

		base.Draw (mat);
	}

	void EndResult()
	{
		DestroyCtrl(false);

		UI_EnchantLeftBoarder.m_CurrentGui.EndEffect();
		new UI_EnchantResult(EnchantManager.Instance.MainItem, mIsSuccess);
	}
}


/// <summary>
/// A child card that draws the shared box background and the item's own texture, both centered in
/// its rect at the given scale.
/// </summary>
public class UI_EffectMaterial : GuiControl
{
	InvenEquipmentItem mItem;
	TexInfo	mBG;
	TexInfo mTexItem;
	Vector2 mScale;
	
	public UI_EffectMaterial(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, InvenEquipmentItem item, Vector2 scale)
	{
		OriginalInfo rt = TextureMgr.AdjRect( parent.ControlRt, alignOpt, marginx, marginy, 0, 0);
		
		Init( parent, rt);
		
		mItem = item;
		mScale = scale;
		
		mBG	= TaiManager.Instance.GetInfo( "ios_combine_box_01");

		string itemTexName = gsString.GetItemTextureName( mItem.m_iItemID);
		mTexItem = TaiManager.Instance.GetInfo(itemTexName);
	}

	public override void Draw (Material mat)
	{
		base.Draw (mat);

		TextureMgr.Instance.DrawInfo( mBG,  mRect.center, mScale, Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo( mTexItem,  mRect.center, mScale, Color.white, TextureMgr.AlignOPT.CENTER_MID);
	}
}
