// Stand-in for the GoKit tween library: float properties tweened by name on the host's frames,
// ending exactly on their target values.
using System;
using System.Collections.Generic;
using System.Reflection;

public enum EaseType { Linear, BounceIn, BounceOut, BackIn }

public class TweenConfig
{
	public class FloatProperty
	{
		public string name;
		public float value;
		public bool isRelative;
	}

	public List<FloatProperty> properties = new List<FloatProperty>();
	public EaseType easeType = EaseType.Linear;
	public float delay;
	public Action<AbstractTween> onCompleteHandler;

	public TweenConfig floatProp(string propertyName, float endValue, bool isRelative = false)
	{
		properties.Add(new FloatProperty { name = propertyName, value = endValue, isRelative = isRelative });
		return this;
	}

	public TweenConfig setEaseType(EaseType easeType)
	{
		this.easeType = easeType;
		return this;
	}

	public TweenConfig setDelay(float seconds)
	{
		delay = seconds;
		return this;
	}

	public TweenConfig onComplete(Action<AbstractTween> handler)
	{
		onCompleteHandler = handler;
		return this;
	}
}

public class AbstractTween
{
	public object target;
	public float duration;
	public TweenConfig config;
	float elapsed;
	float[] startValues;
	PropertyInfo[] properties;

	/// <summary>Moves the tween on by dt seconds; true once it has ended.</summary>
	public bool Advance(float dt)
	{
		elapsed += dt;
		if (elapsed < config.delay)
		{
			return false;
		}
		if (properties == null)
		{
			properties = new PropertyInfo[config.properties.Count];
			startValues = new float[config.properties.Count];
			for (int i = 0; i < properties.Length; i++)
			{
				properties[i] = target.GetType().GetProperty(config.properties[i].name);
				startValues[i] = (float)properties[i].GetValue(target);
			}
		}
		float t = duration <= 0 ? 1f : Math.Min(1f, (elapsed - config.delay) / duration);
		float eased = Ease(config.easeType, t);
		for (int i = 0; i < properties.Length; i++)
		{
			TweenConfig.FloatProperty p = config.properties[i];
			float end = p.isRelative ? startValues[i] + p.value : p.value;
			properties[i].SetValue(target, t >= 1f ? end : startValues[i] + (end - startValues[i]) * eased);
		}
		if (t >= 1f && config.onCompleteHandler != null)
		{
			config.onCompleteHandler(this);
		}
		return t >= 1f;
	}

	static float BounceOut(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.BounceOut: return BounceOut(t);
			case EaseType.BounceIn: return 1f - BounceOut(1f - t);
			case EaseType.BackIn: return t * t * (2.70158f * t - 1.70158f);
			default: return t;
		}
	}
}

public static class Go
{
	static List<AbstractTween> tweens = new List<AbstractTween>();

	/// <summary>
	/// Nothing added here moves until the host calls Update; the library drives its tweens from its
	/// own Unity component on each frame.
	/// </summary>
	public static AbstractTween to(object target, float duration, TweenConfig config)
	{
		AbstractTween tween = new AbstractTween { target = target, duration = duration, config = config };
		tweens.Add(tween);
		return tween;
	}

	/// <summary>Called by the host once a frame.</summary>
	public static void Update(float dt)
	{
		foreach (AbstractTween tween in tweens.ToArray())
		{
			if (tween.Advance(dt))
			{
				tweens.Remove(tween);
			}
		}
	}
}
