/*
 * Plays a reward animation: a floating "+amount" label and mCreateNum currency icons that pop out,
 * shrink, hop sideways and fly to the matching currency position on the root canvas. The object
 * destroys itself when the last icon's sequence completes, or after about one second if no
 * sequence was started. IsEnd lets a caller poll for that end.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIMoneyAction : MonoBehaviour
{
    public int mCreateNum;
    public float mRandomXMin;
    public float mRandomXMax;
    public float mDelayMin;
    public float mDelayMax;
    public Text m_getValText;
    public Transform m_Target;

    private Vector3 mTargetPos;
    private bool _bAniEnd;
    private float mKillTime;

    public void CreateImage(gs.eMoneyType type, int getVal)
    {
        m_getValText.text = "+" + getVal;

        // setting
        RectTransform canvasRect = UIManager.Instance.RootCanvas.GetComponent<RectTransform>();
		// Scale factors from reference to actual canvas size: a 2560-wide canvas with a 1280
		// reference gives width 2, so the coin target x is 800.
		float width = (float)(canvasRect.rect.width / UIManager.Instance.RootCanvas.GetComponent<CanvasScaler>().referenceResolution.x);
		float height = (float)(canvasRect.rect.height / UIManager.Instance.RootCanvas.GetComponent<CanvasScaler>().referenceResolution.y);

		if (type == gs.eMoneyType.eMT_COIN)
        {
			mTargetPos = new Vector3 (400 * width, 300 * height, 0);
            m_getValText.color = new Color(1.0f, 0.784f, 0.0f);
        }
		else if (type == gs.eMoneyType.eMT_STAR)
        {
			mTargetPos = new Vector3 (400 * width, 260 * height, 0);
            m_getValText.color = new Color(0.686f, 1.0f, 0.352f);
        }
		else if (type == gs.eMoneyType.eMT_HEART)
        {
			// Hearts fly either to the game board or to the lower left, depending on the manager's
			// flag.
			if( Singleton<MoneyActionMgr>.Instance.HeartPosSelectGameBoard == true )
			{
				mTargetPos = new Vector3 (200 * width, 260 * height, 0);
			}
			else
			{
				mTargetPos = new Vector3 (-410 * width, -290 * height, 0);
			}
            m_getValText.color = new Color(255.0f / 255.0f, 0.0f / 255.0f, 0.0f / 255.0f);
        }
        else if (type == gs.eMoneyType.eMT_STARDUST)
        {
            m_getValText.text = string.Empty;

            mTargetPos = new Vector3(400 * width, 260 * height, 0);
        }

        else
            return;

        // Any other money type returns before this point, so no label motion or icons are made and
        // only the one-second fallback in Update removes the object.
        m_getValText.transform.DOLocalMoveY(80, 0.6f);

        for (int i = 0; i < mCreateNum; i++)
        {
            GameObject go = new GameObject("Image");
            go.transform.SetParent(transform, false);
            Image img = go.AddComponent<Image>();
            img.sprite = UIManager.GetMoneySprite(type);
            img.SetNativeSize();
            img.transform.localPosition = new Vector3(0, 50, 0);

            Sequence sq = DOTween.Sequence();
            sq.Append(img.rectTransform.DOScale(new Vector3(0.3f, 0.3f, 0), 0.3f));

            // The jump is inserted at time 0, so it runs alongside the shrink; the move to the
            // target is appended after both.
            sq.Insert(
                0,
                img.transform.DOLocalJump(new Vector3(Random.Range(
			mRandomXMin, mRandomXMax), 0, 0), 100.0f, 1, 0.4f).SetDelay(Random.Range(mDelayMin, mDelayMax))
                );

            sq.Append(img.transform.DOLocalMove(mTargetPos, 0.3f));

			// Only the last icon's sequence carries EndAction, so the object is destroyed when
			// that sequence completes.
			if (i >= mCreateNum - 1)
			{
				_bAniEnd = true;
				sq.OnComplete(EndAction);
			}
        }
    }

    void Update()
    {
        mKillTime += Time.deltaTime;
        // The timer starts at the first Update; the one-second fallback fires only when no last
        // sequence has raised _bAniEnd.
        if (mKillTime > 1.0f && _bAniEnd == false)
        {
            _bAniEnd = true;
            // gone a frame after it ends, so that MoneyActionMgr.Update sees the end whichever of the two updates first
            Destroy(gameObject, Time.deltaTime);
        }
    }

    public virtual bool IsEnd()
    {
        return _bAniEnd;
    }

    void EndAction()
    {
        Destroy(gameObject);
    }
}
