/*
 * Positions and fills a membership description bubble; a click destroys the whole popup object.
 */
using UnityEngine;

public class PackageShopMemberShipExPopup : UIBase {
    public int mMemberShipId;

    public UIText mEx;
    public GameObject mExPopup;

	public void Init(VIPEffectData VIPEffectData, Vector3 pos)
    {
        mMemberShipId = VIPEffectData.m_iMembershipID;
        mExPopup.SetActive(true);

        mEx.text = Singleton<VIPManager>.Instance.GetMembershipDescText(VIPEffectData.m_iMembershipID);
        
        // The anchor's x is divided by 3 and its y shifted up 310, then capped at 310; for
        // example, (300, -100) becomes (100, 210).
        pos.x /= 3f;
        pos.y += 310f;

        if(pos.y > 310f)
        {
            pos.y = 310f;
        }

        mExPopup.transform.localPosition = pos;
    }

    public void OnClick()
    {
        Destroy(gameObject);
    }
}
