/*
 * Defines swipe directions and the calls a swipeable card answers: drag, release, automatic swipe.
 */
namespace SwipeableView {
	public enum Direction
	{
		Right,
		Left,
	};
	
	public interface ISwipeable {
		void Swipe(UnityEngine.Vector2 position);
		void EndSwipe();
		void AutoSwipeToRight(UnityEngine.Vector3 from);
		void AutoSwipeToLeft(UnityEngine.Vector3 from);
	}
}
