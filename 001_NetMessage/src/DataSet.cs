/*
 * MonoBehaviour holding scene reference positions; GetInstance finds the object named DataSet and
 * returns its DataSet component.
 */
using UnityEngine;

	
public class DataSet : MonoBehaviour
{
	public Vector3 HolePos;
	public Vector3 TShotPos;
	public Vector3 BallPos;
	public Vector3 MainCamPos;
	public Vector3 CharacterPos;
	public Vector3 IPPos;

	void Start ()
	{
	}
	
	void Update ()
	{
	}

	static public DataSet GetInstance()
	{
		return GameObject.Find("DataSet").GetComponent("DataSet") as DataSet;
	}
}
