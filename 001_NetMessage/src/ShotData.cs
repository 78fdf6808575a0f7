/*
 * Holds one shot's launch arguments in public, writable fields, so they can be read back to repeat
 * the shot.
 */
using UnityEngine;

/// <summary>
/// The arguments of the last CPhysics.StartPhysics call, kept so the shot can be run again.
/// </summary>
public class ShotData
{
    public Vector3 mTargetpos;
    public float mYangle;
    public float mXzangle;
    public float mSpeed;
    public float mTspinamount;
    public float mSspinamount;
    public gs.CLUBTYPE mClubtype;
    public gs.IMPACTZONE mImpactzone;
    public int mSkilluse;
    public gs.SKILL mSkill;

    /// <summary>
    /// Each argument is stored unchanged in its matching field, with no checks or conversion.
    /// </summary>
    public ShotData(Vector3 targetpos, float yangle, float xzangle, float speed, float tspinamount, float sspinamount, gs.CLUBTYPE clubtype, gs.IMPACTZONE impactzone, int skilluse, gs.SKILL skill)
    {
        mTargetpos = targetpos;
        mYangle = yangle;
        mXzangle = xzangle;
        mSpeed = speed;
        mTspinamount = tspinamount;
        mSspinamount = sspinamount;
        mClubtype = clubtype;
        mImpactzone = impactzone;
        mSkilluse = skilluse;
        mSkill = skill;
    }
}
