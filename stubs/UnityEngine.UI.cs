// Stand-in for the parts of Unity's UnityEngine.UI and UnityEngine.EventSystems that src/ calls.
// A Button runs what the scene wired to it; the start presses it only while it is active and interactable.
using System;

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite overrideSprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
		public Action onClick;
	}

	public class Slider : Component
	{
		public float value;
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }

	public class PointerEventData : BaseEventData
	{
		public Vector2 position;
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
