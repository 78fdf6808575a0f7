/*
 * Keeps one shared table of animation action types taken from IKFrame's static members and hands
 * them out by position. The constructor registers the first object as the shared instance and
 * fills the list in a fixed order, so each index names one entry: 0 is linear, 1 spring, 2
 * easeInQuad, and so on up to 30 for blink. Instance builds that object on first use, and both
 * ActionFunc overloads read from its list.
 */
using System.Collections.Generic;

public class ActionType
{


    /// <summary>
    /// These static initializers read from IKFrame when the class is first initialized, before any
    /// constructor runs.
    /// </summary>
    private static aniActionType linear = IKFrame.linear;
    private static aniActionType spring = IKFrame.spring;
    private static aniActionType easeInQuad = IKFrame.easeInQuad;
    private static aniActionType easeOutQuad = IKFrame.easeOutQuad;
    private static aniActionType easeInOutQuad = IKFrame.easeInOutQuad;
    private static aniActionType easeInCubic = IKFrame.easeInCubic;
    private static aniActionType easeOutCubic = IKFrame.easeOutCubic;
    private static aniActionType easeInOutCubic = IKFrame.easeInOutCubic;
    private static aniActionType easeInQuart = IKFrame.easeInQuart;
    private static aniActionType easeOutQuart = IKFrame.easeOutQuart;
    private static aniActionType easeInOutQuart = IKFrame.easeInOutQuart;
    private static aniActionType easeInQuint = IKFrame.easeInQuint;
    private static aniActionType easeOutQuint = IKFrame.easeOutQuint;
    private static aniActionType easeInOutQuint = IKFrame.easeInOutQuint;
    private static aniActionType easeInSine = IKFrame.easeInSine;
    private static aniActionType easeOutSine = IKFrame.easeOutSine;
    private static aniActionType easeInOutSine = IKFrame.easeInOutSine;
    private static aniActionType easeInExpo = IKFrame.easeInExpo;
    private static aniActionType easeOutExpo = IKFrame.easeOutExpo;
    private static aniActionType easeInOutExpo = IKFrame.easeInOutExpo;
    private static aniActionType easeInCirc = IKFrame.easeInCirc;
    private static aniActionType easeOutCirc = IKFrame.easeOutCirc;
    private static aniActionType easeInOutCirc = IKFrame.easeInOutCirc;
    private static aniActionType easeInBounce = IKFrame.easeInBounce;
    private static aniActionType easeOutBounce = IKFrame.easeOutBounce;
    private static aniActionType easeInOutBounce = IKFrame.easeInOutBounce;
    private static aniActionType easeInBack = IKFrame.easeInBack;
    private static aniActionType easeOutBack = IKFrame.easeOutBack;
    private static aniActionType easeInOutBack = IKFrame.easeInOutBack;
    private static aniActionType spring2 = IKFrame.spring2;
    private static aniActionType blink = IKFrame.blink;

    /// <summary>
    /// Index-to-entry table holding 31 entries once the constructor finishes, so valid indices run
    /// from 0 to 30.
    /// </summary>
    private List<aniActionType> mActionList = new List<aniActionType>();

    /// <summary>
    /// Named easing types: the normal speed is linear.
    /// </summary>
    public enum eACTION_TYPE
    {
        /// <summary>
        /// Casting this to int gives 0, which ActionFunc maps to the first list entry, linear.
        /// </summary>
        eTYPE_NORMAL_SPEED_LIST = 0,
    }

    public ActionType()
    {
        // Only the first object becomes the shared instance; a later one logs and returns before
        // any Add, so its own list stays empty.
        if (instance != null)
        {
            UnityEngine.Debug.LogError("Error! Cannot have two instances " + this.ToString());
            return;
        }

        instance = this;

        // The Add order defines the index numbering, so inserting or reordering here shifts every
        // index that callers pass to ActionFunc.
        mActionList.Add(linear);
        mActionList.Add(spring);
        mActionList.Add(easeInQuad);
        mActionList.Add(easeOutQuad);
        mActionList.Add(easeInOutQuad);
        mActionList.Add(easeInCubic);
        mActionList.Add(easeOutCubic);
        mActionList.Add(easeInOutCubic);
        mActionList.Add(easeInQuart);
        mActionList.Add(easeOutQuart);
        mActionList.Add(easeInOutQuart);
        mActionList.Add(easeInQuint);
        mActionList.Add(easeOutQuint);
        mActionList.Add(easeInOutQuint);
        mActionList.Add(easeInSine);
        mActionList.Add(easeOutSine);
        mActionList.Add(easeInOutSine);
        mActionList.Add(easeInExpo);
        mActionList.Add(easeOutExpo);
        mActionList.Add(easeInOutExpo);
        mActionList.Add(easeInCirc);
        mActionList.Add(easeOutCirc);
        mActionList.Add(easeInOutCirc);
        mActionList.Add(easeInBounce);
        mActionList.Add(easeOutBounce);
        mActionList.Add(easeInOutBounce);
        mActionList.Add(easeInBack);
        mActionList.Add(easeOutBack);
        mActionList.Add(easeInOutBack);
        mActionList.Add(spring2);
        mActionList.Add(blink);
    }

    public static ActionType Instance
    {
        get
        {
            if (instance == null)
            {
                // The result is discarded because the constructor itself stores the object in
                // instance.
                new ActionType();
            }

            return instance;
        }
    }

    public aniActionType ActionFunc(int typenumber)
    {
        // The list indexer throws ArgumentOutOfRangeException for a negative number or for 31 and
        // above; for example, 3 returns easeOutQuad.
        return mActionList[typenumber];
    }

    public aniActionType ActionFunc(eACTION_TYPE type)
    {
        return ActionFunc((int)type);
    }

    private static ActionType instance = null;
}
