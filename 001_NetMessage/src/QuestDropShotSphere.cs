/*
 * Unity component that carries one public radius value for other code to read.
 */
using UnityEngine;

public class QuestDropShotSphere : MonoBehaviour 
{
    public float radius;
}
