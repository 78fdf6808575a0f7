/*
 * Sets three images to the player's grade sprites: circle and icon from the Career folder, text
 * image from DailyBonus, with names from gs.gsString.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyBonus_DailyCheck : DailyBonusBase 
{
    public Image GradeBG;
    public Image Grade;
    public Image GradeTextImg;

	public override void Initalize(params object[] obj)
	{
		base.Initalize(obj);

        GradeBG.sprite      = UIManager.GetSprite(string.Format("Career/{0}", gs.gsString.MyGradeCircleImg()));
        Grade.sprite        = UIManager.GetSprite(string.Format("Career/{0}", gs.gsString.MyGradeIconImg()));
        GradeTextImg.sprite = UIManager.GetSprite(string.Format("DailyBonus/{0}", gs.gsString.MyGradeTextImg()));
    }
}
