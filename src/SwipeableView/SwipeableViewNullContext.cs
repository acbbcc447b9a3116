/*
 * Empty type that fills the context type argument where no context is needed.
 */
namespace SwipeableView {
	public class SwipeableViewNullContext {
	}
}
