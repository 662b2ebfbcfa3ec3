// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems) and for the
// Game Center namespace, which the game names but does not call.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {
	}

	public interface IPointerDownHandler {
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp(PointerEventData eventData);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter {
}
