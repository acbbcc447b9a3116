/*
 * Shortcut for a swipeable view with data type TData and no context.
 */
namespace SwipeableView {
	public class UISwipeableView<TData> : UISwipeableView<TData, SwipeableViewNullContext> {
	}
}
