// Stand-in for the Unity engine's event system: pointer data, the pointer handler interfaces, and the EventSystem (a scene
// object) that turns the pointer into click, begin-drag, drag, drop and end-drag on the objects under it, found by raycasts
// through the scene's cameras against colliders, as Unity's input module does. The pointer is the host's first finger: the
// touch feed (FingerGestures.Press/MoveTo/Release) hands it here too, as a device's touch reaches both. Also the UI button.
using System;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IBeginDragHandler : IEventSystemHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler : IEventSystemHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}

	public interface IDropHandler : IEventSystemHandler
	{
		void OnDrop(PointerEventData eventData);
	}

	public class PointerEventData
	{
		public Vector2 position;
		public Vector2 pressPosition;
		public Camera pressEventCamera;
		public GameObject pointerPress;
		public GameObject pointerDrag;
		public bool dragging;
	}

	public class EventSystem : MonoBehaviour
	{
		public int pixelDragThreshold = 10;

		static Vector2 pointer;
		static bool down, pressed; // on the screen; pressed since the last frame
		PointerEventData data;

		static EventSystem()
		{
			Host.Resetting += () => down = pressed = false;
		}

		// Host: finger touches the screen at point (pixels, y up), moves, leaves it.
		public static void Press(int finger, Vector2 point)
		{
			if (finger == 0)
			{
				pointer = point;
				down = pressed = true;
			}
		}

		public static void MoveTo(int finger, Vector2 point)
		{
			if (finger == 0) pointer = point;
		}

		public static void Release(int finger)
		{
			if (finger == 0) down = false;
		}

		// A touch that began before this scene's event system is not a press for it.
		void Awake()
		{
			pressed = false;
		}

		void Update()
		{
			if (pressed)
			{
				pressed = false;
				data = new PointerEventData();
				data.position = data.pressPosition = pointer;
				GameObject hit = Hit(pointer, out data.pressEventCamera);
				data.pointerPress = Handler<IPointerClickHandler>(hit);
				data.pointerDrag = Handler<IDragHandler>(hit);
			}
			if (data == null) return;

			bool moved = (pointer - data.position).sqrMagnitude > 0f;
			data.position = pointer;
			if (!data.dragging && data.pointerDrag != null && (pointer - data.pressPosition).magnitude >= pixelDragThreshold)
			{
				data.dragging = true;
				Send<IBeginDragHandler>(data.pointerDrag, h => h.OnBeginDrag(data));
			}
			if (data.dragging && moved) Send<IDragHandler>(data.pointerDrag, h => h.OnDrag(data));
			if (down) return;

			Camera camera;
			GameObject over = Hit(pointer, out camera);
			if (!data.dragging && data.pointerPress != null && data.pointerPress == Handler<IPointerClickHandler>(over))
			{
				Send<IPointerClickHandler>(data.pointerPress, h => h.OnPointerClick(data));
			}
			if (data.dragging)
			{
				Send<IDropHandler>(Handler<IDropHandler>(over), h => h.OnDrop(data));
				Send<IEndDragHandler>(data.pointerDrag, h => h.OnEndDrag(data));
			}
			data = null;
		}

		// The nearest collider's object under the point, through the first camera that sees one on its layers.
		static GameObject Hit(Vector2 point, out Camera camera)
		{
			foreach (Camera c in FindObjectsOfType<Camera>())
			{
				RaycastHit hit;
				if (c.enabled && Physics.Raycast(c.ScreenPointToRay(point), out hit, float.PositiveInfinity, c.cullingMask))
				{
					camera = c;
					return hit.transform.gameObject;
				}
			}
			camera = null;
			return null;
		}

		// The object, or its nearest parent, that has a T handler.
		static GameObject Handler<T>(GameObject go)
		{
			for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
			{
				if (t.GetComponent<T>() != null) return t.gameObject;
			}
			return null;
		}

		static void Send<T>(GameObject go, Action<T> call)
		{
			if (go != null && go.GetComponent<T>() != null) call(go.GetComponent<T>());
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call)
		{
			calls += call;
		}

		public void Invoke()
		{
			if (calls != null) calls();
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour, EventSystems.IPointerClickHandler
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();

		public void OnPointerClick(EventSystems.PointerEventData eventData)
		{
			onClick.Invoke();
		}
	}
}
