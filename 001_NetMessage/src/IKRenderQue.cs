/*
 * Provides one shared IKRenderQue through Instance, created on first access; the constructor
 * records only the first object built and logs an error for any later one.
 */
using System.Collections.Generic;

public class IKRenderQue
{
    protected List<IKFrame> mFrameList = new List<IKFrame>();

    public IKRenderQue()
    {
        if (instance != null)
        {
            UnityEngine.Debug.LogError("Error! Cannot have two instances " + this.ToString());
            return;
        }

        instance = this;
    }

    public static IKRenderQue Instance
    {
        get
        {
            if (instance == null)
            {
                // The constructor assigns instance itself, so the new object need not be kept.
                new IKRenderQue();
            }

            return instance;
        }
    }

    public void Init()
    {
    }

    public void AddFrame(IKFrame frm, int x, int y)
    {
    }

    protected static IKRenderQue instance = null;
}
