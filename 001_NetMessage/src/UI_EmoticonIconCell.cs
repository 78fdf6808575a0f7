/*
 * One emoticon button in a scroll list: SetData resolves the emoticon index to its icon info and
 * sprite, Update copies EmotionMgr's button lock into the button's interactable state every frame,
 * and OnClick sends the emoticon, either to a target user in a multiplayer main-game scene or
 * through the general send request.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_EmoticonIconCell : InfinityCell
{
    public Image m_imgEmoticon;        // 표시할 Emoticon 이미지
    public Button m_btnEmoticon;       // 선택 Emoticon 보내기

    private EmotionIconInfo iconInfo;
    private int emoticonIdx = 0;

    public override void SetData(params object[] data)
    {
        base.SetData(data);

        // A null entry leaves the previous index and sprite in place; a non-null entry must be a
        // boxed int for the cast below.
        if(data[0] == null)
        {
            return;
        }

        // 이모티콘 정보
        emoticonIdx = (int)data[0];
        iconInfo = EmotionMgr.Instance.GetEmotionIconInfo(emoticonIdx);

        if (iconInfo == null)
        {
            return;
        }

        m_imgEmoticon.sprite = UIManager.GetSprite("Common/ios_img_emoticon/" + LocalizedMgr.Instance.GetLocalImageName(iconInfo._strImgName));

        // 해당 이미지가 없으면
        if(m_imgEmoticon.sprite == null)
        {
            // 좌우 반전 이미지가 있는 이모티콘이라면 기존이미지로 
            m_imgEmoticon.sprite = UIManager.GetSprite("Common/ios_img_emoticon/" + iconInfo._strImgName);
        }
    }

    private void Update()
    {
        if (EmotionMgr.Instance.bEmotionBtnLock)
        {
            m_btnEmoticon.interactable = false;
        }
        else
        {
            m_btnEmoticon.interactable = true;
        }
    }

    public void OnClick()
    {
        // Emoticon PackPanel 제어
        if (EmotionMgr.Instance.bEmotionPackLock)
        {
            // Setting the shared lock makes every cell turn non-interactable on its next Update.
            EmotionMgr.Instance.bEmotionBtnLock = true;
            EmotionMgr.Instance.nEmotionBtnClickIndex = emoticonIdx;
        }

        // 멀티 인게임 이라면
        if (RoomManager.Instance.IsMultiGame() && CSceneMgr.Instance.IsSceneMainGame() && EmotionMgr.Instance.bMultiInGameState)
        {
            // The target becomes the current player's UniqueID whenever both the player and its
            // net player exist.
            ushort target = 0; // 자기자신 

            if(CPlayerManager.CurPlayerInstance() != null && CPlayerManager.CurPlayerInstance().GetNetPlayer() != null)
            {
                target = CPlayerManager.CurPlayerInstance().GetNetPlayer().UniqueID;
            }

            CNetwork.Instance.GAME_REQ_SEND_EMOTICON_TO_USER(target, emoticonIdx);
        }
        else
        {
            CNetwork.Instance.GAME_REQ_SEND_EMOTICON(emoticonIdx);
        }
    }

}
