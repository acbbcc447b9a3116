/*
 * Card swipe view for BasicCardData; UpdateData reinitializes it with the given list, then writes
 * an error-level log entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SwipeableView
{
	public class UISwipeableViewBasic : UISwipeableView<BasicCardData>
	{	
		public void UpdateData(List<BasicCardData> data)
		{
			Initialize (data);
			Debug.LogError("cazzo");
		}
	}
}
