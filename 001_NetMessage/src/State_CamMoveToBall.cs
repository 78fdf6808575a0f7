/*
 * Two helpers. AngCalculator turns the angle between two vectors into a 0–360 turn about the up
 * axis. StopChecker reports a stop after more than ten zero-magnitude samples in a row and keeps
 * reporting it for 0.2 s of real time.
 */
using UnityEngine;

public class AngCalculator
{
    public static float ContAngle(Vector3 fwd, Vector3 targetDir)
    {
        float angle = Vector3.Angle(fwd, targetDir);

        // Vector3.Angle only gives 0–180; the negative side is mirrored, so 90° becomes 270°, and
        // values within 0.0001 of 360 wrap back near 0.
        if(AngleDir(fwd, targetDir, Vector3.up) == -1)
        {
            angle = 360.0f - angle;
            if (angle > 359.9999f)
                angle -= 360.0f;
            return angle;
        }

        return angle;
    }

    public static int AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
    {
        // The sign of the cross product along up shows which side targetDir lies on; parallel
        // vectors give 0.
        Vector3 cross = Vector3.Cross(fwd, targetDir);
        float dir = Vector3.Dot(cross, up);

        if (dir > 0.0)
        {
            return 1;
        }
        else if (dir < 0.0)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
}

public class StopChecker
{
    private double stopTime;
    private bool isStopState;
    private int stopCount;

    public StopChecker()
    {

    }

    public bool IsStopState(float magnitude)
    {
        if (magnitude == 0.0f)
        {
            stopCount++;
        }
        else
        {
            stopCount = 0;
        }

        // Each further zero sample resets stopTime, so true persists for up to 0.2 s after motion
        // resumes.
        if (stopCount > 10)
        {
            isStopState = true;
            stopTime = Time.realtimeSinceStartup;
        }

        if (isStopState == true)
        {
            if (Time.realtimeSinceStartup - stopTime > 0.2)
            {
                isStopState = false;
            }
            else
            {
                return true;
            }
        }

        return false;
    }
}
