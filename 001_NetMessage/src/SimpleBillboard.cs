/*
 * Each late frame points the object's forward axis straight up, only while a camera sees its
 * renderer.
 */
using UnityEngine;

public class SimpleBillboard : MonoBehaviour
{
    void LateUpdate()
    {
        transform.LookAt(transform.position + Vector3.up);
    }

    void OnBecameVisible()
    {
        enabled = true;
    }

    void OnBecameInvisible()
    {
        enabled = false;
    }
}
