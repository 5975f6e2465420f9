using UnityEngine;
using JalriTo.UI;

namespace JalriTo.Database
{
	// What GestureHandler keeps for one handler: where it listens, whom it tells, and the numbers of the last gesture.
	public class GestureStatus
	{
		public object identifer;
		public Bounds bound;
		public GestureHandler.GestureCallback callback;
		/// <summary>
		/// Each gesture overwrites these four slots with its own numbers: a position, a speed or a
		/// movement.
		/// </summary>
		public float[] floatArgs = new float[4];
	}
}
