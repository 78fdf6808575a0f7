using UnityEngine;

/// <summary>
/// The quest steps of the tutorial round (career quests): the step's text is shown by the base
/// tutorial window; a tap moves on to the next step.
/// </summary>
public class UI_Tutorial_QuestStep : UI_Tutorial
{
    public UI_Tutorial_QuestStep(TutorialDataInfo data, bool bStart)
        : base(data, bStart)
    {
        mUseGesture = true;
    }

    public override bool onTap_1(Vector2 position)
    {
        Singleton<TutorialManager>.Instance.NextTutorial();
        return true;
    }
}

/// <summary>
/// The quest is given: shots go to the round; after the player's shot QuestManager calls Check,
/// which moves on to the quest's result step.
/// </summary>
public class UI_Tutorial_QuestStart : UI_Tutorial_QuestStep
{
    public UI_Tutorial_QuestStart(TutorialDataInfo data, bool bStart)
        : base(data, bStart)
    {
        mUseGesture = false;
    }

    public void Check()
    {
        Singleton<TutorialManager>.Instance.NextTutorial();
    }
}

public class UI_Tutorial_QuestSuccess : UI_Tutorial_QuestStep
{
    public UI_Tutorial_QuestSuccess(TutorialDataInfo data, bool bStart) : base(data, bStart) { }
}

public class UI_Tutorial_QuestFail : UI_Tutorial_QuestStep
{
    public UI_Tutorial_QuestFail(TutorialDataInfo data, bool bStart) : base(data, bStart) { }
}

public class UI_Tutorial_QuestClear : UI_Tutorial_QuestStep
{
    public UI_Tutorial_QuestClear(TutorialDataInfo data, bool bStart) : base(data, bStart) { }
}

public class UI_Tutorial_QuestConced : UI_Tutorial_QuestStep
{
    public UI_Tutorial_QuestConced(TutorialDataInfo data, bool bStart) : base(data, bStart) { }
}

public class UI_Tutorial_QuestComplete : UI_Tutorial_QuestStep
{
    public UI_Tutorial_QuestComplete(TutorialDataInfo data, bool bStart) : base(data, bStart) { }
}

/// <summary>
/// Waits for the hole-out quest to complete: QuestManager skips its hole-out check while this
/// step is up, and the round's end moves the tutorial on.
/// </summary>
public class UI_Tutorial_WaitQuestComplete : UI_Tutorial_QuestStep
{
    public UI_Tutorial_WaitQuestComplete(TutorialDataInfo data, bool bStart)
        : base(data, bStart)
    {
        mUseGesture = false;
    }
}
