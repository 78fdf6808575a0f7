/*
 * Tutorial step that ends on any accepted tap. It keeps the base checks (top screen only, inside
 * the touch area for the mouse, not on the skip or setting button) but calls EndTutorial instead
 * of OnTouch, so no click reaches the screen underneath and drag steps are not filtered out.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Tutorial_UGUI_Click_TextBox : UI_Tutorial_UGUI
{
    public override void Initalize(TutorialDataInfo data)
    {
        base.Initalize(data);
    }

  //====================================================================================
	// Virtual
	//====================================================================================
    protected override void OnTutorialUpdate()
    {
        if (UIManager.Instance.GetLastUIBase() != this)
            return;

        if (Input.GetButtonUp(UIManager.Instance.InputModule.submitButton))
        {
            if (UIManager.Instance.EventModule.currentSelectedGameObject != null)
            {
                RectTransform currentTr = UIManager.Instance.EventModule.currentSelectedGameObject.GetComponent<RectTransform>();

                if (IsIgnoreBtn(UIManager.Instance.GetRectTransformScreenCenterPos(currentTr)) == true)
                    return;

                // The submit path ends the step for any selected object other than the ignored
                // buttons, without checking the touch area.
                EndTutorial();
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (RectTransformUtility.RectangleContainsScreenPoint(m_TouchRect, Input.mousePosition, UIManager.Instance.uicamera) == false)
                return;

            if (IsIgnoreBtn(Input.mousePosition) == true)
                return;

            EndTutorial();
        }
    }
}
