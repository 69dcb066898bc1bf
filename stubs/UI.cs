// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events):
// graphics keep state only (text, sprite, colour, enabled, target alpha); a button calls its
// listeners; a scroll rect moves its content by drags and glides on with its velocity. Not the engine.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke()
		{
			foreach (UnityAction listener in listeners.ToArray()) {
				listener();
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 delta;
		public Vector2 scrollDelta;
	}

	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IScrollHandler { void OnScroll(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public float targetAlpha = 1f;

		public RectTransform rectTransform { get { return transform as RectTransform; } }

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { targetAlpha = alpha; }
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Mask : Behaviour { }

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		// Listeners added at run time are not copied.
		internal override void Copied() { onClick = new ButtonClickedEvent(); }
	}

	public class ScrollRect : Behaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
	{
		public RectTransform content;
		public Vector2 velocity;
		bool dragging;

		public void OnBeginDrag(PointerEventData eventData) { dragging = enabled; }

		public void OnDrag(PointerEventData eventData)
		{
			if (dragging) {
				content.anchoredPosition = new Vector2(content.anchoredPosition.x, content.anchoredPosition.y + eventData.delta.y);
				velocity = new Vector2(0f, eventData.delta.y / 0.02f);
			}
		}

		public void OnEndDrag(PointerEventData eventData) { dragging = false; }

		public void OnScroll(PointerEventData data)
		{
			if (enabled) {
				content.anchoredPosition = new Vector2(content.anchoredPosition.x, content.anchoredPosition.y + data.scrollDelta.y);
			}
		}

		// After a drag the content glides on, its velocity falling to 0.135 of itself each second.
		void Update()
		{
			if (dragging || velocity.y == 0f) {
				return;
			}
			content.anchoredPosition = new Vector2(content.anchoredPosition.x, content.anchoredPosition.y + velocity.y * 0.02f);
			velocity = velocity * (float)Math.Pow(0.135, 0.02);
			if (Math.Abs(velocity.y) < 1f) {
				velocity = new Vector2(0f, 0f);
			}
		}
	}
}
