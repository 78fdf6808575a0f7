/*
 * One start position from Position_Set; m_vStartPosition.y is used as world z.
 */
using UnityEngine;

public class LongPuttingPositionInfo
{
    public int m_nCourseID;
    public int m_nHoleID;
    public int m_nDestinationID;
    public int m_nPID;
    public Vector2 m_vStartPosition;
}
