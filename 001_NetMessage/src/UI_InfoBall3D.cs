/*
 * Holds the ball's current lie, which callers set through SetType, and draws it as a dark box with
 * the lie's name and, except on the tee, the float ratio as a percentage. The static Instance
 * points at the most recently built inset, and onDestroy clears it only while it still points at
 * this one.
 */
using UnityEngine;

/// <summary>
/// The inset of the ball's lie (tee, green, fairway, rough, bunker, buried in the bunker, road)
/// at the bottom left of the round's screen, with how far the ball sits up in the grass.
/// </summary>
public class UI_InfoBall3D : GuiControl
{
	public static UI_InfoBall3D Instance = null;

	private gs.BALLANGLEOBJECTTYPE m_eBallObjType = gs.BALLANGLEOBJECTTYPE.TEE;
	private float m_fFloatRatio = 0f;
	private int m_nTextureNumber = 0;

	public UI_InfoBall3D(GuiControl parent)
	{
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 10f, 100f, 120f, 120f));
		Instance = this;
	}

	public void SetType(bool bTShot, gs.TERRAINGROUP terraingroup, gs.BALLEXTRASTATE ballextrastate, float floatRatio, int textureNumber)
	{
		m_fFloatRatio = floatRatio;
		m_nTextureNumber = textureNumber;

		// A tee shot outranks everything, then the bunker-egg state, then the terrain group. A
		// terrain group not listed below, bunkers included, falls through to BUNKER.
		if (bTShot)
			m_eBallObjType = gs.BALLANGLEOBJECTTYPE.TEE;
		else if (ballextrastate == gs.BALLEXTRASTATE.BES_BUNKEREGG)
			m_eBallObjType = gs.BALLANGLEOBJECTTYPE.BUNKEREGG;
		else
		{
			switch (terraingroup)
			{
				case gs.TERRAINGROUP.TG_TGREEN: m_eBallObjType = gs.BALLANGLEOBJECTTYPE.TEE; break;
				case gs.TERRAINGROUP.TG_GREEN: m_eBallObjType = gs.BALLANGLEOBJECTTYPE.GREEN; break;
				case gs.TERRAINGROUP.TG_FAIRWAY:
				case gs.TERRAINGROUP.TG_CARA: m_eBallObjType = gs.BALLANGLEOBJECTTYPE.FAIRWAY; break;
				case gs.TERRAINGROUP.TG_SEMIROUGH: m_eBallObjType = gs.BALLANGLEOBJECTTYPE.SEMIROUGH; break;
				case gs.TERRAINGROUP.TG_HEAVYROUGH: m_eBallObjType = gs.BALLANGLEOBJECTTYPE.HEAVYROUGH; break;
				case gs.TERRAINGROUP.TG_ROAD: m_eBallObjType = gs.BALLANGLEOBJECTTYPE.ROAD; break;
				default: m_eBallObjType = gs.BALLANGLEOBJECTTYPE.BUNKER; break;
			}
		}
	}

	public gs.BALLANGLEOBJECTTYPE GetBallObjType()
	{
		return m_eBallObjType;
	}

	public override void onDestroy()
	{
		base.onDestroy();
		// A newer inset built before this one is destroyed keeps its reference.
		if (Instance == this)
			Instance = null;
	}

	public override void Draw(Material mat)
	{
		CPlayer curPlayer = CPlayerManager.CurPlayerInstance();
		// Returning before base.Draw also hides any child controls.
		if (curPlayer == null || !curPlayer.IsShowGameUI())
			return;

		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawSolidRect(mRect, gs.gsColor.FadeBlack);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax - 16f * scale,
			m_eBallObjType.ToString() + (m_eBallObjType == gs.BALLANGLEOBJECTTYPE.TEE ? string.Empty : string.Format(" {0:0}%", m_fFloatRatio * 100f)),
			Color.white, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
