using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

// Small helpers for the scene builders: objects under a parent, components with the values Unity's serializer gives them,
// colliders, cameras, sprites, buttons, sound groups, curves, characters; and where on the screen an object is seen.
public static class Kit
{
	static GameObject soundGroups;

	// The layer by its name, as the project's layers are set up (the given number when the engine does not know the name).
	public static int Layer(string name, int fallback)
	{
		int layer = LayerMask.NameToLayer(name);
		return layer >= 0 ? layer : fallback;
	}

	// Called by each builder first: nothing of the last scene is reused.
	public static void BeginScene()
	{
		soundGroups = null;
	}

	// A new object under parent (on the parent's layer) at a local position, unrotated, unscaled.
	public static GameObject Make(string name, GameObject parent, float x, float y, float z = 0f)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	// A component as a scene file holds it: strings "", arrays and lists empty, serializable classes made.
	public static T Add<T>(GameObject go) where T : Component
	{
		T c = go.AddComponent<T>();
		Serialized.Fill(c);
		return c;
	}

	public static BoxCollider Box(GameObject go, float width, float height)
	{
		BoxCollider box = Add<BoxCollider>(go);
		box.size = new Vector3(width, height, 10f);
		return box;
	}

	public static Camera MakeCamera(string name, GameObject parent, float x, float y, float z, int cullingMask)
	{
		GameObject go = Make(name, parent, x, y, z);
		Camera camera = Add<Camera>(go);
		camera.orthographicSize = 768f;
		camera.cullingMask = cullingMask;
		return camera;
	}

	// A 2D Toolkit sprite, with the mesh renderer it draws through.
	public static tk2dSprite Sprite(GameObject go, Color color)
	{
		Add<MeshRenderer>(go);
		tk2dSprite sprite = Add<tk2dSprite>(go);
		sprite.color = color;
		return sprite;
	}

	public static UISprite UiSprite(GameObject go, Color color)
	{
		UISprite sprite = Add<UISprite>(go);
		sprite.color = color;
		return sprite;
	}

	// A GUI button: the button script, its sprite and its collider (size in its parent's units).
	public static T Button<T>(string name, GameObject parent, float x, float y, float width, float height) where T : ButtonWrapper
	{
		GameObject go = Make(name, parent, x, y);
		UiSprite(go, Color.white);
		Box(go, width, height);
		T button = Add<T>(go);
		button.pressScaleDuration = 0.3f;
		return button;
	}

	// A sound group of the scene's MasterAudio (the group is its object's name), made on first use.
	public static MasterAudioGroup Group(string name)
	{
		if (soundGroups == null)
		{
			soundGroups = Make("MasterAudio", null, 0f, 0f);
		}
		foreach (Transform child in soundGroups.transform)
		{
			if (child.name == name)
			{
				return child.GetComponent<MasterAudioGroup>();
			}
		}
		return Add<MasterAudioGroup>(Make(name, soundGroups, 0f, 0f));
	}

	// A curve through (time, value) pairs with smooth tangents.
	public static AnimationCurve Curve(params float[] timeValue)
	{
		int n = timeValue.Length / 2;
		Keyframe[] keys = new Keyframe[n];
		for (int i = 0; i < n; i++)
		{
			float tangent = 0f;
			if (i > 0 && i < n - 1)
			{
				tangent = (timeValue[2 * i + 3] - timeValue[2 * i - 1]) / (timeValue[2 * i + 2] - timeValue[2 * i - 2]);
			}
			keys[i] = new Keyframe(timeValue[2 * i], timeValue[2 * i + 1], tangent, tangent);
		}
		return new AnimationCurve(keys);
	}

	// 0 to 1, slow at both ends.
	public static AnimationCurve EaseInOut()
	{
		return Curve(0f, 0f, 1f, 1f);
	}

	// 0 to 1, fast at the start, slow at the end.
	public static AnimationCurve EaseOut()
	{
		return new AnimationCurve(new Keyframe(0f, 0f, 2f, 2f), new Keyframe(1f, 1f, 0f, 0f));
	}

	// A Spine skeleton on its own child, with the renderer it draws through, starting on its idle.
	public static SkeletonAnimation Skeleton(GameObject parent, string idle)
	{
		GameObject go = Make("Skeleton", parent, 0f, 0f);
		Add<MeshRenderer>(go);
		SkeletonAnimation skeleton = Add<SkeletonAnimation>(go);
		skeleton.loop = true;
		skeleton.AnimationName = idle;
		return skeleton;
	}

	public static AnimationController Animated(GameObject go, string idle)
	{
		AnimationController controller = Add<AnimationController>(go);
		controller.skeletonAnimation = Skeleton(go, idle);
		return controller;
	}

	// A character as its prefab has it: the script, its information, a Spine skeleton on a child and a tap collider.
	public static Character Character(string name, GameObject parent, CharacterInformation.CharacterWho who, float x, float y)
	{
		GameObject go = Make(name, parent, x, y);
		Box(go, 300f, 500f);
		CharacterInformation info = Add<CharacterInformation>(go);
		info.characterId = who;
		info.relativeScale = 1f;
		info.blinkMinGap = 2f;
		info.blinkMaxGap = 5f;
		info.walkSpeed = 300f;
		info.animIdle = "idle";
		info.animBlink = "blink";
		info.animJump = "jump";
		info.animLaugh = "laugh";
		info.sfxRunningFeet = "running_feet";
		Character character = Add<Character>(go);
		character.characterInformation = info;
		character.skeletonAnimation = Skeleton(go, "idle");
		return character;
	}

	// Where on the screen (pixels, y up) the named object's collider centre is seen, by a camera that renders its layer.
	// Among objects of that name, and cameras, the first seen on the screen; null when there is no such active object.
	public static Vector2? ScreenPointOf(string name)
	{
		List<Vector3> points = new List<Vector3>();
		List<int> layers = new List<int>();
		foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
		{
			if (box.gameObject.name == name && box.enabled)
			{
				points.Add(box.transform.TransformPoint(box.center));
				layers.Add(box.gameObject.layer);
			}
		}
		if (points.Count == 0)
		{
			foreach (Transform t in Object.FindObjectsOfType<Transform>())
			{
				if (t.gameObject.name == name)
				{
					points.Add(t.position);
					layers.Add(t.gameObject.layer);
				}
			}
		}

		Vector2? offScreen = null;
		Camera[] cameras = Object.FindObjectsOfType<Camera>();
		for (int i = 0; i < points.Count; i++)
		{
			foreach (Camera camera in cameras)
			{
				if (!camera.enabled || (camera.cullingMask & (1 << layers[i])) == 0)
				{
					continue;
				}
				Vector2 screen = ScreenPoint(camera, points[i]);
				if (OnScreen(screen))
				{
					return screen;
				}
				if (offScreen == null)
				{
					offScreen = screen;
				}
			}
		}
		return offScreen;
	}

	public static bool OnScreen(Vector2 screen)
	{
		return screen.x >= 0f && screen.x <= Screen.width && screen.y >= 0f && screen.y <= Screen.height;
	}

	// The screen point whose ray passes through world: found from the camera's own rays (for an orthographic camera
	// a ray's origin moves linearly with the screen point).
	public static Vector2 ScreenPoint(Camera camera, Vector3 world)
	{
		Vector3 o = camera.ScreenPointToRay(new Vector3(0f, 0f, 0f)).origin;
		Vector3 dx = camera.ScreenPointToRay(new Vector3(1f, 0f, 0f)).origin - o;
		Vector3 dy = camera.ScreenPointToRay(new Vector3(0f, 1f, 0f)).origin - o;
		Vector3 d = world - o;
		return new Vector2(Vector3.Dot(d, dx) / dx.sqrMagnitude, Vector3.Dot(d, dy) / dy.sqrMagnitude);
	}
}

// What Unity's serializer does to a script in a scene: the fields it saves (public, or marked SerializeField) are never null
// for strings ("") , arrays and lists (empty), curves and serializable classes (made, and filled the same way).
#pragma warning disable SYSLIB0050 // Unity's serializer still goes by [Serializable] and [NonSerialized]
public static class Serialized
{
	const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	public static void Fill(object target)
	{
		Fill(target, 0);
	}

	static void Fill(object target, int depth)
	{
		if (depth > 7)
		{
			return;
		}
		for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
		{
			foreach (FieldInfo field in t.GetFields(Fields))
			{
				if (field.IsInitOnly || field.IsLiteral || field.IsNotSerialized)
				{
					continue;
				}
				if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
				{
					continue;
				}
				object value = field.GetValue(target);
				object filled = FillValue(field.FieldType, value, depth);
				if (!ReferenceEquals(filled, value))
				{
					field.SetValue(target, filled);
				}
			}
		}
	}

	static object FillValue(Type type, object value, int depth)
	{
		if (type == typeof(string))
		{
			return value ?? "";
		}
		if (type == typeof(AnimationCurve))
		{
			return value ?? new AnimationCurve();
		}
		if (type.IsArray && type.GetArrayRank() == 1)
		{
			Type element = type.GetElementType();
			if (!IsSerializable(element))
			{
				return value;
			}
			Array array = (Array)value ?? Array.CreateInstance(element, 0);
			for (int i = 0; i < array.Length; i++)
			{
				array.SetValue(FillValue(element, array.GetValue(i), depth + 1), i);
			}
			return array;
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			Type element = type.GetGenericArguments()[0];
			if (!IsSerializable(element))
			{
				return value;
			}
			IList list = (IList)value ?? (IList)Activator.CreateInstance(type);
			for (int i = 0; i < list.Count; i++)
			{
				list[i] = FillValue(element, list[i], depth + 1);
			}
			return list;
		}
		if (IsSerializableClass(type))
		{
			object made = value ?? Activator.CreateInstance(type);
			Fill(made, depth + 1);
			return made;
		}
		return value;
	}

	static bool IsSerializable(Type type)
	{
		return type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType || typeof(Object).IsAssignableFrom(type)
			|| type == typeof(AnimationCurve) || IsSerializableClass(type);
	}

	static bool IsSerializableClass(Type type)
	{
		return type.IsClass && !type.IsAbstract && type.IsSerializable && !typeof(Object).IsAssignableFrom(type)
			&& !typeof(Delegate).IsAssignableFrom(type) && (type.Namespace == null || !type.Namespace.StartsWith("System"))
			&& type.GetConstructor(Type.EmptyTypes) != null;
	}
}
