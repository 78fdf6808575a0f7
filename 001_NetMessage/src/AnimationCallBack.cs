/*
 * Destroys its own game object, either after a delay or once a DOTween fade of a CanvasGroup to
 * zero alpha completes.
 */
using UnityEngine;
using DG.Tweening;

public class AnimationCallBack : MonoBehaviour
{
	public void DestoryTime(float Time)
	{
		Destroy(gameObject, Time);
	}
	
	public void UIFadeDestory(float duration)
	{
		CanvasGroup gaugeUI = gameObject.GetComponent<CanvasGroup>() as CanvasGroup;
		if(null == gaugeUI)
			gaugeUI = gameObject.AddComponent<CanvasGroup>() as CanvasGroup;
		
		gaugeUI.DOFade(0, duration).OnComplete(()=>{
			DestoryTime(0);
		});
	}
}
