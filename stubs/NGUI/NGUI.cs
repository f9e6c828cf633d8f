// Stand-in for NGUI, the menus' UI kit: labels, progress bars, sliders, toggles, panels, event
// delegates, NGUITools.SetActive and a scale tween that runs on real time.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIPanel : MonoBehaviour
{
}

/// <summary>
/// onChange runs when the value changes.
/// </summary>
public class UIProgressBar : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float current;

	public float value
	{
		get { return current; }
		set
		{
			if (current == value)
				return;
			current = value;
			EventDelegate.Execute(onChange);
		}
	}
}

public class UISlider : UIProgressBar
{
}

/// <summary>
/// A click flips the value; onChange runs with current set to this toggle.
/// </summary>
public class UIToggle : MonoBehaviour
{
	public static UIToggle current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool state;

	public bool value
	{
		get { return state; }
		set
		{
			if (state == value)
				return;
			state = value;
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	void OnClick()
	{
		value = !value;
	}
}

public class EventDelegate
{
	public delegate void Callback();
	Callback callback;

	public EventDelegate(Callback callback)
	{
		this.callback = callback;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate added = new EventDelegate(callback);
		list.Add(added);
		return added;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate item in list.ToArray())
			item.callback();
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go)
			go.SetActive(state);
	}
}

/// <summary>
/// Tweens localScale from where it is to the given scale, after delay, along animationCurve, on
/// real time so it also plays while the game is paused.
/// </summary>
public class TweenScale : MonoBehaviour
{
	public float duration;
	public float delay;
	public AnimationCurve animationCurve;
	public Vector3 from;
	public Vector3 to;
	float startTime;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = go.GetComponent<TweenScale>();
		if (!tween)
			tween = go.AddComponent<TweenScale>();
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.duration = duration;
		tween.startTime = Time.realtimeSinceStartup;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		float factor = duration > 0 ? Mathf.Clamp01((Time.realtimeSinceStartup - startTime - delay) / duration) : 1;
		if (factor <= 0)
			return;
		float eased = animationCurve != null ? animationCurve.Evaluate(factor) : factor;
		transform.localScale = from + (to - from) * eased;
		if (factor >= 1)
			enabled = false;
	}
}
