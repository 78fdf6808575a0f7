/*
 * Base for the daily bonus panels. On Awake it passes every public and non-public instance field
 * to AutoLinkUtil, and subclasses override Initalize.
 */
using UnityEngine;
using System.Reflection;

public class DailyBonusBase : MonoBehaviour
{
    void Awake()
    {
        FieldInfo[] finfos = this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        AutoLinkUtil.LinkGameObjectToMember(finfos, this, this.gameObject);
    }

    public virtual void Initalize(params object[] obj)
    {
        
    }
}
