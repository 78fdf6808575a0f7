/*
 * Tutorial step that points at one stage on the career world map. On enter it picks the first
 * stage that is not a special membership tournament, meets its join condition and still has
 * uncleared quests. The touch area and the mask are then laid over that stage's rect in world
 * position. The click hint is placed at the touch area's anchored position shifted by (100, -50).
 */
using UnityEngine;
using UnityEngine.UI;


public class UI_Tutorial_UGUI_StageSelect : UI_Tutorial_UGUI
{
    private UI_Career m_Career;

    private CareerWorldMapScrollView.Stage SelectStage = null;

    public override void OnEnter()
    {
        base.OnEnter();
        // Needs a UI_Career screen to exist, because the stage search reads its world map.
        m_Career = UIManager.Instance.GetUIBase<UI_Career>();

        // SelectStage stays null when no stage qualifies. InitCymphasis checks it before use.
        SelectStage = m_Career.mWorldMapScrollView.StageMap.Find(rx=> 
                        rx.Cell.Tour.m_bSpecialMembershipTournament == false &&
                        rx.Cell.Tour.CheckJoinCondition() == true &&
                        Singleton<QuestManager>.Instance.IsAllQuestClearTournament(rx.Cell.Tour.ID) == false);


    }

     public override void InitTouchRect()
    {
        if (SelectStage != null)
        {
            // Size and world position are copied from the stage rect; with no stage, the touch
            // rect keeps its previous layout.
            m_TouchRect.sizeDelta = new Vector2(SelectStage.StageRect.rect.width, SelectStage.StageRect.rect.height);
            m_TouchRect.position = SelectStage.StageRect.position;
        }

        if( m_tutorialData.m_EventScriptPos.x != 0 && m_tutorialData.m_EventScriptPos.y != 0 )
        {
            if (m_TouchAnimation == null)
            {
                m_TouchAnimation = UIManager.Instance.CreateUIAnimation("TinyAni/click", AnchorPresets.MiddleCenter, Vector2.zero, null, this.transform, true, 0, true);
            }

            RectTransform aniRect = m_TouchAnimation.GetComponent<RectTransform>();
            aniRect.anchoredPosition = m_TouchRect.anchoredPosition ;

            if (aniRect != null)
            {
                aniRect.anchoredPosition += new Vector2(100, -50) ;
            }
        }
    }

    public override void InitCymphasis()
    {
        // The focus background is shown even when no stage was found; the mask then stays where it
        // was.
        m_FocusBG.gameObject.SetActive(true);
        if (SelectStage == null)
            return;
        m_Mask.position = SelectStage.StageRect.position;
        // The mask is 1.5 times the stage size, e.g. 120x80 becomes 180x120.
        m_Mask.sizeDelta = new Vector2(SelectStage.StageRect.rect.width * 1.5f, SelectStage.StageRect.rect.height * 1.5f);
    }
}
