/*
 * Card swipe view for BasicCardData; UpdateData logs, then reinitializes the view with the given
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SwipeableView
{
	public class UISwipeView : UISwipeableView<BasicCardData>
	{
		private void OnEnable()
		{
		}

		public void UpdateData(List<BasicCardData> data)
		{
			Debug.Log("Update Data");
			Initialize(data);
		}

	}
}
