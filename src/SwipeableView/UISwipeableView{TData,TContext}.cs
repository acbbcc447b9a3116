using System.Collections.Generic;
using UnityEngine;

namespace SwipeableView {
	/// <summary>
	/// Deals a list of items on its card, one at a time, wrapping to the first after the last.
	/// </summary>
	public class UISwipeableView<TData, TContext> : MonoBehaviour
	{
		[SerializeField]
		private UISwipeableCard<TData, TContext> m_card;

		private List<TData> m_data;
		private int m_index;

		public void Initialize (List<TData> data)
		{
			m_data = data;
			m_index = 0;
			m_card.m_view = this;
			ShowCurrent ();
		}

		public void AutoSwipeTo (Direction direction)
		{
			if (direction == Direction.Right)
			{
				m_card.AutoSwipeToRight (m_card.cachedRect.localPosition);
			}
			else
			{
				m_card.AutoSwipeToLeft (m_card.cachedRect.localPosition);
			}
		}

		/// <summary>
		/// Called by the card once it has gone off.
		/// </summary>
		internal void ShowNext ()
		{
			m_index = (m_index + 1) % m_data.Count;
			ShowCurrent ();
		}

		private void ShowCurrent ()
		{
			m_card.cachedRect.localPosition = Vector3.zero;
			m_card.UpdateContent (m_data[m_index]);
		}
	}
}
