// Stand-in for the HOTween tweening plug-in (Holoville.HOTween): a small working tween engine, moved each frame by scaled time, no editor parts.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Pre40;

namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear,
		EaseInOutSine
	}

	// What to tween: the properties and fields by name with their end values, the ease, a delay, a completion callback.
	public class TweenParms
	{
		internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
		internal EaseType easeType = EaseType.Linear;
		internal float delay;
		internal TweenDelegate.TweenCallback onComplete;

		public TweenParms Prop(string p_propName, object p_endVal)
		{
			props.Add(new KeyValuePair<string, object>(p_propName, p_endVal));
			return this;
		}

		public TweenParms Ease(EaseType p_easeType)
		{
			easeType = p_easeType;
			return this;
		}

		public TweenParms Delay(float p_delay)
		{
			delay = p_delay;
			return this;
		}

		public TweenParms OnComplete(TweenDelegate.TweenCallback p_function)
		{
			onComplete = p_function;
			return this;
		}
	}

	// One running tween. The start values are read when the delay is over.
	public class Tweener
	{
		class Member
		{
			public FieldInfo field;
			public PropertyInfo property;
			public object from;
			public object to;
		}

		internal readonly object target;
		readonly float duration;
		readonly float delay;
		readonly EaseType easeType;
		readonly TweenDelegate.TweenCallback onComplete;
		readonly List<Member> members = new List<Member>();
		float elapsed;
		bool started;

		internal Tweener(object p_target, float p_duration, TweenParms p_parms)
		{
			target = p_target;
			duration = p_duration;
			delay = p_parms.delay;
			easeType = p_parms.easeType;
			onComplete = p_parms.onComplete;
			Type type = p_target.GetType();
			foreach (KeyValuePair<string, object> prop in p_parms.props)
			{
				Member m = new Member();
				m.property = type.GetProperty(prop.Key, BindingFlags.Public | BindingFlags.Instance);
				if (m.property == null)
				{
					m.field = type.GetField(prop.Key, BindingFlags.Public | BindingFlags.Instance);
				}
				if (m.property == null && m.field == null)
				{
					throw new ArgumentException("HOTween: " + type.Name + " has no property or field \"" + prop.Key + "\"");
				}
				Type valueType = m.property != null ? m.property.PropertyType : m.field.FieldType;
				m.to = prop.Value != null && prop.Value.GetType() != valueType && prop.Value is IConvertible
					? Convert.ChangeType(prop.Value, valueType)
					: prop.Value;
				members.Add(m);
			}
		}

		internal bool TargetIsGone
		{
			get
			{
				UnityEngine.Object unityTarget = target as UnityEngine.Object;
				return target == null || (target is UnityEngine.Object && unityTarget == null);
			}
		}

		// Moves the tween by deltaTime; true once it has finished.
		internal bool Advance(float deltaTime)
		{
			elapsed += deltaTime;
			if (elapsed < delay)
			{
				return false;
			}
			if (!started)
			{
				started = true;
				foreach (Member m in members)
				{
					m.from = m.property != null ? m.property.GetValue(target, null) : m.field.GetValue(target);
				}
			}
			float t = duration > 0 ? Math.Min(1f, (elapsed - delay) / duration) : 1f;
			float eased = Easing.Apply(easeType, t);
			foreach (Member m in members)
			{
				object value = ValuePlugs.Lerp(m.from, m.to, eased);
				if (m.property != null)
				{
					m.property.SetValue(target, value, null);
				}
				else
				{
					m.field.SetValue(target, value);
				}
			}
			return t >= 1f;
		}

		internal void Complete()
		{
			if (onComplete != null)
			{
				onComplete();
			}
		}
	}

	public static class HOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();
		static HOTweenDriver driver;

		public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
		{
			if (driver == null)
			{
				// First use, or the world was reset: a fresh driver, and the old world's tweens are dropped.
				tweens.Clear();
				GameObject go = new GameObject("HOTween");
				UnityEngine.Object.DontDestroyOnLoad(go);
				driver = go.AddComponent<HOTweenDriver>();
			}
			Tweener tweener = new Tweener(p_target, p_duration, p_parms);
			tweens.Add(tweener);
			return tweener;
		}

		// Stops the target's tweens where they are, without their completion callbacks.
		public static void Kill(object p_target)
		{
			tweens.RemoveAll(tweener => tweener.target == p_target);
		}

		// Called by the driver once a frame.
		internal static void Update(float deltaTime)
		{
			foreach (Tweener tweener in tweens.ToArray())
			{
				if (!tweens.Contains(tweener))
				{
					continue;
				}
				if (tweener.TargetIsGone)
				{
					tweens.Remove(tweener);
					continue;
				}
				if (tweener.Advance(deltaTime))
				{
					tweens.Remove(tweener);
					tweener.Complete();
				}
			}
		}
	}

	static class Easing
	{
		internal static float Apply(EaseType easeType, float t)
		{
			switch (easeType)
			{
				case EaseType.EaseInOutSine:
					return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
				default:
					return t;
			}
		}
	}
}

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}

	// The hidden component (on a DontDestroyOnLoad GameObject made on first use) whose Update moves every tween.
	public class HOTweenDriver : MonoBehaviour
	{
		void Update()
		{
			HOTween.Update(Time.deltaTime);
		}
	}
}

namespace Holoville.HOTween.Plugins.Pre40
{
	// How each tweened value type moves between its start and end values (unclamped).
	static class ValuePlugs
	{
		internal static object Lerp(object from, object to, float t)
		{
			if (from is float)
			{
				float a = (float)from;
				return a + ((float)to - a) * t;
			}
			if (from is Vector2)
			{
				Vector2 a = (Vector2)from;
				Vector2 b = (Vector2)to;
				return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
			}
			if (from is Vector3)
			{
				Vector3 a = (Vector3)from;
				Vector3 b = (Vector3)to;
				return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
			}
			if (from is Color)
			{
				Color a = (Color)from;
				Color b = (Color)to;
				return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
			}
			throw new NotSupportedException("HOTween: cannot tween a " + (from == null ? "null" : from.GetType().Name));
		}
	}
}
