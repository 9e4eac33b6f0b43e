// Stand-in for the LeanTween tweening library: moveLocalX, moveLocalY, rotateY and scale move their value over
// virtual time, once a frame, and end exactly on the target. The ease is kept but the motion is linear.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { easeOutBack, easeInBack, easeInSine, easeOutSine }

public class LTDescr
{
	internal GameObject obj;
	internal float time, elapsed;
	internal Action<float> apply;
	public LeanTweenType ease;

	public LTDescr setEase(LeanTweenType ease)
	{
		this.ease = ease;
		return this;
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	static LeanTween() { Host.onFrame += Update; }

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		float from = t.localPosition.x;
		return Add(gameObject, time, f => t.localPosition = new Vector3(from + (to - from) * f, t.localPosition.y, t.localPosition.z));
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		float from = t.localPosition.y;
		return Add(gameObject, time, f => t.localPosition = new Vector3(t.localPosition.x, from + (to - from) * f, t.localPosition.z));
	}

	public static LTDescr rotateY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		float from = t.rotation.eulerAngles.y;
		return Add(gameObject, time, f => t.rotation = Quaternion.Euler(t.rotation.eulerAngles.x, from + (to - from) * f, t.rotation.eulerAngles.z));
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		Vector3 from = t.localScale;
		return Add(gameObject, time, f => t.localScale = from + (to - from) * f);
	}

	static LTDescr Add(GameObject obj, float time, Action<float> apply)
	{
		var d = new LTDescr { obj = obj, time = time, apply = apply };
		tweens.Add(d);
		return d;
	}

	static void Update()
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			d.elapsed += Time.deltaTime;
			float f = d.time <= 0 ? 1 : Math.Min(1, d.elapsed / d.time);
			if (!d.obj.destroyed) d.apply(f);
			if (f >= 1 || d.obj.destroyed) tweens.Remove(d);
		}
	}
}
