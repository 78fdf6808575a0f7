/// <summary>
/// The shot guide item in use: where on the gauge it points (the pin ratio) and the skill it
/// recommends.
/// </summary>
public class ShotGuideItemUseInfo
{
    public float PinRatio = 0f;
    public gs.SKILL Skill = gs.SKILL.STRATEGY;
}
