// Stand-in for NGUI, the game's user interface library (widgets, buttons, event triggers,
// tweens). Not NGUI: only what the game's scripts and the player call.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	readonly Action callback;

	public EventDelegate(Action callback)
	{
		this.callback = callback;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate handler in list.ToArray())
			handler.callback();
	}
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";

	// The label moves to the anchor object.
	public void SetAnchor(GameObject anchor)
	{
		transform.position = anchor.transform.position;
	}
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIButton : MonoBehaviour
{
	public string normalSprite = "";
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		EventDelegate.Execute(onClick);
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	void OnPress(bool pressed)
	{
		EventDelegate.Execute(pressed ? onPress : onRelease);
	}
}

// Runs from its start value to its end value in duration seconds of game time while enabled,
// then disables itself and runs onFinished.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;
	float direction = 1f;

	protected abstract void Sample(float at);

	public void PlayForward()
	{
		direction = 1f;
		enabled = true;
	}

	public void PlayReverse()
	{
		direction = -1f;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = direction > 0f ? 0f : 1f;
		Sample(factor);
	}

	void Update()
	{
		factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f);
		Sample(factor);
		if (factor == (direction > 0f ? 1f : 0f))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float at)
	{
		transform.localScale = Vector3.Lerp(from, to, at);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float at)
	{
		transform.localPosition = Vector3.Lerp(from, to, at);
	}
}

public static class NGUIMath
{
	public static void OverlayPosition(Transform moved, Transform target)
	{
		moved.position = target.position;
	}
}

public static class NGUITools
{
	public static T AddMissingComponent<T>(GameObject go) where T : Component, new()
	{
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}
}
