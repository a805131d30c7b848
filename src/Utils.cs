using UnityEngine;
using System;
using DG.Tweening;

/// <summary>
/// Shows and hides UI objects with their tweens.
/// </summary>
public static class Utils {
	public static void SetActive(GameObject[] objects, bool value){
		foreach(GameObject obj in objects)
			obj.SetActive(value);
	}

	/// <summary>
	/// Shows the object and plays its tween forward or back; the tween is the object's art, none
	/// here, so the callbacks run at once.
	/// </summary>
	public static void playTween(GameObject obj, bool forward, Action<GameObject> onStart = null, Action<GameObject> onFinish = null){
		obj.SetActive(true);
		onStart?.Invoke(obj);
		onFinish?.Invoke(obj);
	}

	/// <summary>
	/// When the state changes, or always when asked: shows the object scaling to one, or hides it.
	/// </summary>
	public static void setActiveTween(GameObject obj, bool active, bool always = false){
		if(obj.activeSelf == active && !always)
			return;
		obj.SetActive(active);
		if(active)
			obj.transform.DOScale(Vector3.one, 0.3f);
	}

	public static void setVisibleTween(GameObject obj, bool visible){
		setActiveTween(obj, visible);
	}
}
