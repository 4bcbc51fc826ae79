// Stand-in for the Unity engine: the engine's inner loop (object registry, lifecycle callbacks, messages, coroutines, frames). Not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool deferAwake;
		internal static int frame;
		static int serial;

		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo>();

		internal static void Clear()
		{
			objects.Clear();
			components.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			deferAwake = false;
			frame = 0;
		}

		internal static void Register(GameObject go)
		{
			go.serial = ++serial;
			objects.Add(go);
		}

		internal static void Register(Component c)
		{
			c.serial = ++serial;
			components.Add(c);
		}

		internal static Component CreateComponent(Type type)
		{
			try
			{
				return (Component)Activator.CreateInstance(type, true);
			}
			catch (MissingMethodException)
			{
				return (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			}
		}

		// Brings one component's Awake/OnEnable/OnDisable in line with its object's activation and its enabled flag.
		internal static void Sync(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || deferAwake || mb.destroyed) return;
			bool active = mb.owner.activeInHierarchy;
			if (active && !mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
				active = !mb.destroyed && mb.owner.activeInHierarchy;
			}
			bool want = active && mb.enabledFlag;
			if (want && !mb.onEnableCalled)
			{
				mb.onEnableCalled = true;
				Call(mb, "OnEnable");
			}
			else if (!want && mb.onEnableCalled)
			{
				mb.onEnableCalled = false;
				Call(mb, "OnDisable");
			}
			if (!active) StopCoroutines(mb);
		}

		internal static void SyncHierarchy(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				Sync(c);
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (!child.destroyed) SyncHierarchy(child.gameObject);
			}
		}

		internal static void SyncAll()
		{
			foreach (Component c in components.ToArray())
			{
				Sync(c);
			}
		}

		static MethodInfo FindMethod(Type type, string name, Type[] parameters)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(name, Declared, null, parameters, null);
				if (m != null) return m;
			}
			return null;
		}

		static MethodInfo Callback(Type type, string name)
		{
			MethodInfo m;
			if (!callbacks.TryGetValue((type, name), out m))
			{
				m = FindMethod(type, name, Type.EmptyTypes);
				callbacks[(type, name)] = m;
			}
			return m;
		}

		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = Callback(mb.GetType(), name);
			if (m == null) return;
			object result = Invoke(mb, m, null);
			IEnumerator routine = result as IEnumerator;
			if (routine != null) StartCoroutine(mb, routine);
		}

		static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				LogException(e);
			}
			return null;
		}

		internal static void LogException(Exception e)
		{
			string at = "";
			if (e.StackTrace != null)
			{
				string first = e.StackTrace.Split('\n')[0].Trim();
				at = " (" + first + ")";
			}
			Host.Print("error: " + e.GetType().Name + ": " + e.Message + at);
		}

		internal static void SendMessage(GameObject go, string name, object value, bool hasArg, SendMessageOptions options)
		{
			bool received = false;
			if (!go.destroyed && go.activeInHierarchy)
			{
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					MethodInfo m = MessageReceiver(mb.GetType(), name, value, hasArg);
					if (m == null) continue;
					received = true;
					object result = Invoke(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
					IEnumerator routine = result as IEnumerator;
					if (routine != null) StartCoroutine(mb, routine);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Host.Print("error: SendMessage " + name + " has no receiver!");
			}
		}

		static readonly Dictionary<(Type, string, Type, bool), MethodInfo> receivers = new Dictionary<(Type, string, Type, bool), MethodInfo>();

		static MethodInfo MessageReceiver(Type type, string name, object value, bool hasArg)
		{
			var key = (type, name, value == null ? null : value.GetType(), hasArg);
			MethodInfo m;
			if (!receivers.TryGetValue(key, out m))
			{
				m = FindReceiver(type, name, value, hasArg);
				receivers[key] = m;
			}
			return m;
		}

		static MethodInfo FindReceiver(Type type, string name, object value, bool hasArg)
		{
			if (hasArg)
			{
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(Declared))
					{
						if (m.Name != name) continue;
						ParameterInfo[] ps = m.GetParameters();
						if (ps.Length != 1) continue;
						Type p = ps[0].ParameterType;
						if (value == null ? !p.IsValueType : p.IsInstanceOfType(value)) return m;
					}
				}
			}
			return FindMethod(type, name, Type.EmptyTypes);
		}

		/// <summary>
		/// Only registered scene objects and components are searched here, while Unity's
		/// Resources.FindObjectsOfTypeAll also returns loaded assets such as prefabs, materials and
		/// textures.
		/// </summary>
		internal static Object[] Find(Type type, bool includeInactive)
		{
			List<Object> found = new List<Object>();
			if (type.IsAssignableFrom(typeof(GameObject)))
			{
				foreach (GameObject go in objects)
				{
					if (!go.destroyed && (includeInactive || go.activeInHierarchy)) found.Add(go);
				}
			}
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c) && (includeInactive || c.owner.activeInHierarchy)) found.Add(c);
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}

		// Coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!mb.owner.activeInHierarchy)
			{
				Host.Print("error: Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(mb, routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in coroutines)
			{
				if (co.owner == mb) co.done = true;
			}
		}

		static void Advance(Coroutine co)
		{
			co.lastFrame = frame;
			co.waitCoroutine = null;
			co.waitOperation = null;
			co.resumeAt = -1f;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					LogException(e);
					co.done = true;
					return;
				}
				if (co.done) return;
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0)
					{
						co.done = true;
						ResumeWaiters(co);
					}
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator)
				{
					co.stack.Push((IEnumerator)current);
					continue;
				}
				if (current is Coroutine)
				{
					if (((Coroutine)current).done) continue;
					co.waitCoroutine = (Coroutine)current;
					return;
				}
				if (current is WaitForSeconds)
				{
					co.resumeAt = Time.time + ((WaitForSeconds)current).seconds;
					return;
				}
				if (current is AsyncOperation)
				{
					co.waitOperation = (AsyncOperation)current;
					return;
				}
				// Any other yielded value resumes on the next frame's coroutine pass after Update.
				// Unity instead resumes WaitForFixedUpdate after the physics step and
				// WaitForEndOfFrame at the end of the frame.
				return;
			}
		}

		// A coroutine waiting on another goes on as soon as that one ends, as the engine does.
		static void ResumeWaiters(Coroutine finished)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.waitCoroutine == finished && !co.done) Advance(co);
			}
		}

		static bool Ready(Coroutine co)
		{
			if (co.waitCoroutine != null) return co.waitCoroutine.done;
			if (co.lastFrame == frame) return false;
			if (co.waitOperation != null) return co.waitOperation.isDone;
			if (co.resumeAt >= 0f) return Time.time >= co.resumeAt;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed || !co.owner.owner.activeInHierarchy) continue;
				if (Ready(co)) Advance(co);
			}
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
		}

		// Frame loop
		static void RunStarts()
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.started || !mb.awoken || mb.destroyed || !mb.enabledFlag || !mb.owner.activeInHierarchy) continue;
				mb.started = true;
				Call(mb, "Start");
			}
		}

		static void RunCallback(string name)
		{
			RunStarts();
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !mb.started || mb.destroyed || !mb.enabledFlag || !mb.owner.activeInHierarchy) continue;
				Call(mb, name);
			}
		}

		internal static void Frame(float dt)
		{
			frame++;
			Time.BeginFrame(dt);
			RunStarts();
			Time.fixedAccumulator += Time.deltaTime;
			// Nothing caps the fixed steps in one frame here, so a long frame runs every step it
			// owes, while Unity limits that catch-up with Time.maximumDeltaTime.
			while (Time.fixedDeltaTime > 0f && Time.fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				Time.fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				RunCallback("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}
			RunCallback("Update");
			RunCoroutines();
			RunCallback("LateUpdate");
			ProcessDestroy();
		}

		// Destruction
		internal static void ProcessDestroy()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] list = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in list)
				{
					if (!o.destroyed) DestroyNow(o);
				}
			}
			objects.RemoveAll(g => g.destroyed);
			components.RemoveAll(c => c.destroyed);
		}

		internal static void DestroyNow(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				go.transform.DetachQuietly();
				DestroyHierarchy(go);
				return;
			}
			Component c = o as Component;
			if (c != null)
			{
				if (c is Transform)
				{
					// Destroying a Transform is silently ignored here; Unity also refuses, but it
					// logs an error.
					return;
				}
				DestroyComponent(c);
				c.owner.components.Remove(c);
				return;
			}
			o.destroyed = true;
		}

		static void DestroyHierarchy(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
			{
				DestroyHierarchy(child.gameObject);
			}
			foreach (Component c in go.components.ToArray())
			{
				DestroyComponent(c);
			}
			go.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				StopCoroutines(mb);
				if (mb.onEnableCalled)
				{
					mb.onEnableCalled = false;
					Call(mb, "OnDisable");
				}
				if (mb.awoken) Call(mb, "OnDestroy");
			}
			c.destroyed = true;
		}
	}
}
