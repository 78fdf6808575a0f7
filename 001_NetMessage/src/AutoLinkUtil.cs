using UnityEngine;
using System.Reflection;

/// <summary>
/// Fills GameObject and Component fields with the child objects of the same name.
/// </summary>
public static class AutoLinkUtil
{
    /// <summary>
    /// A field that already holds an object keeps it. The child is looked up by the field name,
    /// then by the name without its "m_" prefix.
    /// </summary>
    public static void LinkGameObjectToMember(FieldInfo[] finfos, object target, GameObject root)
    {
        for (int i = 0; i < finfos.Length; ++i)
        {
            FieldInfo finfo = finfos[i];
            bool isGameObject = finfo.FieldType == typeof(GameObject);
            if (!isGameObject && !typeof(Component).IsAssignableFrom(finfo.FieldType))
                continue;

            Object value = finfo.GetValue(target) as Object;
            if (value != null)
                continue;

            Transform child = FindChild(root.transform, finfo.Name);
            if (child == null && finfo.Name.StartsWith("m_"))
                child = FindChild(root.transform, finfo.Name.Substring(2));
            if (child == null)
                child = root.transform.Find(finfo.Name);
            if (child == null)
                continue;

            if (isGameObject)
                finfo.SetValue(target, child.gameObject);
            else
                finfo.SetValue(target, child.GetComponent(finfo.FieldType));
        }
    }

    static Transform FindChild(Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; ++i)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
                return child;

            Transform found = FindChild(child, name);
            if (found != null)
                return found;
        }
        return null;
    }
}
