/*
 * Declares the banner operations and the integer codes used between the Java side and Unity
 * callers: result codes reported through the notifiers, and the orientation and position values
 * passed to init and rotate.
 */
using UnityEngine;

public abstract class DRATADEXNewsBanner2PluginInterface : DRATADEXCommonPluginInterface {
    public const int POST_NEWSBANNER_CPI_SUCCESS = 0;

    /// <summary>
    /// Non-negative codes are events and negative codes are failures. SUCCESS_READY shares the
    /// value 0 with the CPI success code, so a 0 is read by which notifier reported it.
    /// </summary>
    public const int POST_NEWSBANNER_SUCCESS_READY = 0;
    public const int POST_NEWSBANNER_OPEN = 1;
    public const int POST_NEWSBANNER_CLOSE = 2;
    public const int POST_NEWSBANNER_FAIL_HTTP_ERROR = -1;
    public const int POST_NEWSBANNER_FAIL_CONNECT_ERROR = -2;
    public const int POST_NEWSBANNER_FAIL_BACKOFFICE = -3;
    public const int POST_NEWSBANNER_FAIL_NO_BANNER = -4;
    public const int POST_NEWSBANNER_FAIL_NO_HUBUID = -5;

    /// <summary>
    /// Orientation values start at 1 and do not follow degree order: 180 is 2 and 90 is 3.
    /// </summary>
    public const int NEWSBANNER_ORIENTATION_0 = 1;
    public const int NEWSBANNER_ORIENTATION_180 = 2;
    public const int NEWSBANNER_ORIENTATION_90 = 3;
    public const int NEWSBANNER_ORIENTATION_270 = 4;

    public const int NewsBannerPosition_CeilingCenter = 1;
    public const int NewsBannerPosition_GroundCenter = 2;
    public const int NewsBannerPosition_TopRight = 3;
    public const int NewsBannerPosition_TopLeft = 4;

	public abstract void init(int orientation, int position, int offsetVal);
	public abstract void setNotifier(string unityObjName, string unityFuncName);
    public abstract void setCPINotifier(string unityObjName, string unityFuncName);
    public abstract void setHubUID(string uid);
	public abstract void show();
	public abstract void forceShow(bool showTab);
	public abstract void hide();
	public abstract void destroy();
    public abstract void rotate(int orientation);
	public abstract void suspend();
	public abstract void resume();
    public abstract string getVersion();
}
