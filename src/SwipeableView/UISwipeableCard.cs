/*
 * Shortcut for a swipeable card with data type TData and no context.
 */
namespace SwipeableView {
	public class UISwipeableCard<TData> : UISwipeableCard<TData, SwipeableViewNullContext> {}
}
