// Stand-in for the iTween animation plug-in: FadeTo only, a component on the target that fades its renderers' alpha, then sends "oncomplete".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType
	{
		none
	}

	Hashtable args;
	Renderer[] renderers;
	float[] startAlphas;
	float endAlpha;
	float duration;
	float delay;
	float elapsed;
	bool started;

	// Pairs of key, value into a Hashtable.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	// Fades the alpha of the material colour of every renderer on target and its children over "time" seconds (after "delay"),
	// to "amount" (or "alpha" when there is no "amount"), then sends "oncomplete" to "oncompletetarget" (default: target).
	public static void FadeTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.endAlpha = ToFloat(args["amount"] ?? args["alpha"], 0f);
		tween.duration = ToFloat(args["time"], 1f);
		tween.delay = ToFloat(args["delay"], 0f);
	}

	static float ToFloat(object value, float byDefault)
	{
		return value == null ? byDefault : Convert.ToSingle(value);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
		{
			return;
		}
		if (!started)
		{
			started = true;
			renderers = GetComponentsInChildren<Renderer>();
			startAlphas = new float[renderers.Length];
			for (int i = 0; i < renderers.Length; i++)
			{
				startAlphas[i] = renderers[i].material.color.a;
			}
		}
		float t = duration > 0f ? Math.Min(1f, (elapsed - delay) / duration) : 1f;
		for (int i = 0; i < renderers.Length; i++)
		{
			if (renderers[i] != null)
			{
				Color c = renderers[i].material.color;
				c.a = startAlphas[i] + (endAlpha - startAlphas[i]) * t;
				renderers[i].material.color = c;
			}
		}
		if (t >= 1f)
		{
			Destroy(this);
			string message = args["oncomplete"] as string;
			if (!string.IsNullOrEmpty(message))
			{
				GameObject receiver = args["oncompletetarget"] as GameObject;
				(receiver != null ? receiver : gameObject).SendMessage(message);
			}
		}
	}
}
