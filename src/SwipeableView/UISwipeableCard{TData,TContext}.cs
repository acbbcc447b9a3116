using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SwipeableView {
	/// <summary>
	/// Card that follows a drag, reports how far it is towards the swipe threshold, and auto-swipes off
	/// either side, after which its view puts the next item on it.
	/// </summary>
	public class UISwipeableCard<TData, TContext> : MonoBehaviour, ISwipeable, IDragHandler, IEndDragHandler
	{
		[SerializeField]
		private float m_swipeThreshold = 200f;
		[SerializeField]
		private float m_swipeOutDistance = 1000f;
		[SerializeField]
		private int m_autoSwipeFrames = 10;

		internal UISwipeableView<TData, TContext> m_view;

		public RectTransform cachedRect {
			get {
				return (RectTransform)transform;
			}
		}

		public virtual void UpdateContent (TData data)
		{
		}

		public virtual void SwipingToRight (float rate)
		{
		}

		public virtual void SwipingToLeft (float rate)
		{
		}

		public virtual void Swipe (Vector2 position)
		{
			cachedRect.localPosition = position;
			// The rate runs from 0 at the centre to 1 at the threshold.
			float rate = Mathf.Clamp01 (Mathf.Abs (position.x) / m_swipeThreshold);
			if (position.x > 0)
			{
				SwipingToRight (rate);
			}
			else
			{
				SwipingToLeft (rate);
			}
		}

		public virtual void EndSwipe ()
		{
			cachedRect.localPosition = Vector3.zero;
			SwipingToRight (0);
			SwipingToLeft (0);
		}

		public virtual void AutoSwipeToRight (Vector3 from)
		{
			StartCoroutine (AutoSwipe (from, m_swipeOutDistance));
		}

		public virtual void AutoSwipeToLeft (Vector3 from)
		{
			StartCoroutine (AutoSwipe (from, -m_swipeOutDistance));
		}

		public bool IsSwipedRight (Vector3 position)
		{
			return position.x > m_swipeThreshold;
		}

		public bool IsSwipedLeft (Vector3 position)
		{
			return position.x < -m_swipeThreshold;
		}

		public void OnDrag (PointerEventData eventData)
		{
			Swipe ((Vector2)cachedRect.localPosition + eventData.delta);
		}

		public void OnEndDrag (PointerEventData eventData)
		{
			EndSwipe ();
		}

		/// <summary>
		/// Moves the card off over a few frames; the view changes its data only at the end.
		/// </summary>
		private IEnumerator AutoSwipe (Vector3 from, float toX)
		{
			Vector3 to = new Vector3 (toX, from.y, from.z);
			for (int frame = 1; frame <= m_autoSwipeFrames; frame++)
			{
				cachedRect.localPosition = Vector3.Lerp (from, to, (float)frame / m_autoSwipeFrames);
				yield return null;
			}
			m_view.ShowNext ();
		}
	}
}
