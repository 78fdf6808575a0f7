/*
 * Keeps an editable x,y pair on a component that survives scene loads and returns it as a Vector2
 * through GetPos.
 */
using UnityEngine;

public class UILocationTest : MonoBehaviour {

   
	public float x = 0;
	public float y = 0;

	void Awake()
	{
		DontDestroyOnLoad(this);

	}
	public UnityEngine.Vector2 GetPos
	{
		get 
		{
            
			return new Vector2(x,y);
		}
	}
}
