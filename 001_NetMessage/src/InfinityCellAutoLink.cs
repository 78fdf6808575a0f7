using UnityEngine;
using System.Reflection;

/// <summary>
/// InfinityCell whose GameObject and Component fields are linked to the child objects of the same
/// name on Awake.
/// </summary>
public class InfinityCellAutoLink : InfinityCell
{
    void Awake()
    {
        FieldInfo[] finfos = this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        AutoLinkUtil.LinkGameObjectToMember(finfos, this, this.gameObject);
    }
}
