using UnityEngine;

namespace JalriTo.Database
{
	// What ScrollHandler keeps for one scrolled area: its range and page, the moved transform, and the scroll under way.
	public class ScrollStatus
	{
		public object identifer;
		public Bounds bound;
		public ScrollType scrollType;
		public bool pageMode;
		public bool isRevert;
		public bool isNeedSmoothScroll;
		public float min;
		public float max;
		public float pageSize;
		public float scrollValue;
		public float safeScrollValue;
		public float offsetV;
		public float step;
		public Transform trans;
		public Vector3 scrollFrom;
	}
}
